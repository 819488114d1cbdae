/*
 * Valiant Defender is a 2-cost Warrior card that sits in the item row, reports its side's allies
 * as not attackable, and damages itself for 99 after two turn starts.
 */
using UnityEngine;

public class ValiantDefender: SpecificCard
{
	int turnCountdown;
	public ValiantDefender ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Valiant Defender";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 2;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem ();
	}

	public override bool CanBeAttacked (QuasaRelCard check)
	{
		if (check.cardType == CardTypeEnum.Ally && check.ownerSide == parent.ownerSide) {
			return false;
		}
		return true;
	}

	public override void OnTurnStart ()
	{
		// OnCast sets the countdown to 2, so the second turn start after casting reaches 0 and
		// triggers the 99 damage.
		turnCountdown--;
		if (turnCountdown == 0) {
			parent.Damage(99);
		}
	}

	public override void OnCast ()
	{
		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
		GameModel.AddItem (parent);
		turnCountdown = 2;
		BlockInput (1);
	}

	public override float AI_ActionScore ()
	{
		if(GameModel.EnemyAlliesCount() == 0){
			return -100;
		}
		if(GameModel.AlliesCount() >= GameModel.EnemyAlliesCount()){
			return -100;
		}
		return 0;
	}
}
