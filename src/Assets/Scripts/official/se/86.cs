using UnityEngine;

/***********************************
 * Into The Forest
 * Ability 1
 * Common
 * Hunter
 * Attached to your hero. Your hero cannot be targeted until the start of your next turn, unless the source can target hidden characters.
 */

public class IntoTheForestCard : SpecificCard
{
	public IntoTheForestCard()
	{
	}
	
	/////////////////////////
	
	public override void Init()
	{
		parent.cardName = "Into the Forest";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 1;
	}
	
	public override int NumberOfTargets() { return 0; }
	public override bool CanCast()
	{
		QuasaRelCard hero = GameModel.GetHero();
		for (int i = 0; i < hero.attachedCards.Count; ++i)
		{
			if (hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet)
				return false;
		}
		return true;
	}
	public override bool CanBeTargeted(QuasaRelCard check, QuasaRelCard targeter)
	{
		if (check != parent.attachedTo)
			return true;
		if (!GameModel.CheckCanUseHidden(check))
			return true;
		return false;
	}
	public override void OnCast()
	{
		QuasaRelCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3f);
	}
	public override void OnTurnStart()
	{
		parent.attachedTo.RemoveAttachedCard(parent, false);
	}
	public override float AI_ActionScore()
	{
		if (!CanCast())
			return -100f;
		if (GameModel.EnemyAlliesCount() == 0)
			return -100f; // No enemy ally to hide from
		return 50f;
	}
}
