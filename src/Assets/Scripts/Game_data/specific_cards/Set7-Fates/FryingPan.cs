/*
 * A 1-cost weapon that heals its owner's hero for 1 whenever that hero deals combat damage that
 * kills an ally of either side.
 */
using UnityEngine;

public class FryingPan : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Frying Pan";
        parent.rarity = RarityEnum.Common;
		parent.usableBy =  UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 1;
        parent.attack = 1;
        parent.durability = 1; 
	}
    
    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
        if(di.source != GameModel.GetHero(parent.ownerSide) ){ return; }   
        // Lethal means damage at least equal to current health, for example 3 damage against 3
        // health.
        if(di.damage < damagedCard.curHealth ) { return; }
        if(GameModel.gameData.inCombat == false){ return; }
        if(damagedCard.cardType != CardTypeEnum.Ally ) { return; }
        GameModel.GetHero(parent.ownerSide).Heal(1, GameModel.GetHero(parent) );
    }


}
