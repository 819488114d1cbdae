/*
 * When this ally itself is summoned with abilities and passives intact, both heroes gain 1 shadow
 * energy and the opposing hero takes 1 damage from this card.
 */
using UnityEngine;

public class SunBlightedOne : SpecificCard
{
	public SunBlightedOne()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Sun-blighted One";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
	}

	public override void OnSummoned(QuasaRelCard card)
	{
		if(card != parent)
		{
			return;
		}
		
		if(card.hasNoAbilities)
		{
			return;
		}

		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}
		
		GameModel.GetHero(parent.ownerSide).SetShadowEnergy(GameModel.GetHero(parent.ownerSide).shadowEnergy+1);
		// 1 - ownerSide picks the other side: side 0 gives 1, side 1 gives 0.
		QuasaRelCard hero = GameModel.GetHero(1-parent.ownerSide);
		hero.SetShadowEnergy(hero.shadowEnergy+1);
		
		hero.Damage(1, 0, parent);
		
		
		// If summonedAlready is set, it also gains 2 base attack and 1 health.
		if(parent.summonedAlready)
		{
			parent.GainBaseAttack(2);
			parent.GainHealth(1);
		}
	}
}
