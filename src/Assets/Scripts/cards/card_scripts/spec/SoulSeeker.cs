/*
 * An Epic Hunter bow that heals its hero for 3 when the hero's damage is lethal to an ally during
 * combat.
 */
using UnityEngine;

public class SoulSeeker : SpecificCard{


	public SoulSeeker()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Soul Seeker";
		this.parent.rarity = RarityEnum.Epic;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 5;
		this.parent.attack = 2;
		this.parent.durability = 4;
		this.parent.attackType = AttackTypeEnum.Bow;
	}

    public override float AI_ActionScore()
    {
        return this.AI_ActionScoreHeroItem();
    }

	public override void OnDamage (QuasaRelCard damagedCard, DamageInfo di)
	{
		if(di.source != GameModel.GetHero(this.parent.ownerSide)) return;
		
		// Damage is lethal when it is at least the current health. For example, 3 damage on an
		// ally with 3 health passes this check, while 2 damage returns here.
		if(di.damage < damagedCard.curHealth) return;
		
		if(!GameModel.gameData.inCombat) return;
		
		if(damagedCard.cardType != CardTypeEnum.Ally) return;
		
		// The heal goes to the hero on this card's owner side.
		GameModel.GetHero(this.parent.ownerSide).Heal(3, GameModel.GetHero(this.parent));
	}
}
