/*
 * War Banner is a 3-cost Warrior artifact that gives +1 attack to its side's allies until
 * destroyed. The bonus lives in GetAttackValueChange, and each event that changes who qualifies
 * (cast, ally summoned, banner killed, control change) calls UpdateAttack on the affected cards.
 */
using UnityEngine;

public class WarBanner: SpecificCard
{
	bool killed;
	public WarBanner ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "War Banner";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}

	public override void OnCast ()
	{
		killed = false;
		GameModel.AddItem (parent);
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			QuasaRelCard card = GameModel.GetAlly (i);
			card.UpdateAttack ();
		}
	}

	public override void OnSummoned (QuasaRelCard card)
	{
		if (card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally) {
			card.UpdateAttack();
		}
	}

	public override void OnKilled ()
	{
		killed = true;
		// Switches the current side to the banner's owner for the loop and restores it, so the
		// owner's allies lose the +1 whichever side is active.
		int oldSide = GameModel.CurSide ();
		GameModel.SetCurSide (parent.ownerSide);
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			QuasaRelCard card = GameModel.GetAlly (i);
			card.UpdateAttack ();
		}
		GameModel.SetCurSide (oldSide);
	}

	public override void ChangeControl (QuasaRelCard card)
	{
		card.UpdateAttack ();
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem ();
	}

	public override int GetAttackValueChange (QuasaRelCard card)
	{
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		if (killed) {
			return 0;
		}

		return 1;
	}
}
