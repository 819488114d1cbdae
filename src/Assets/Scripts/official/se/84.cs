using UnityEngine;

/***********************************
 * Rapid Fire
 * Ability 5
 * Uncommon
 * Hunter
 * Attached to your hero. As long as this ability is in play, your hero does not exhaust after its first attack.
 */

public class RapidFireCard : SpecificCard
{
	public RapidFireCard()
	{
	}
	
	/////////////////////////
	
	public override void Init()
	{
		parent.cardName = "Rapid Fire";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 5;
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
	public override void OnCast()
	{
		QuasaRelCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3f);
	}
}
