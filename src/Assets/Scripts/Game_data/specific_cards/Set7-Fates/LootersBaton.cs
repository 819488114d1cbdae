/*
 * A weapon that draws a card for its owner whenever the owner's hero deals combat damage that
 * kills an ally of either side.
 */
using UnityEngine;

public class LootersBaton : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Looter's Baton";
        parent.rarity = RarityEnum.Common;
		parent.usableBy =  UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
        parent.attack = 1;
        parent.durability = 4; 
	}

	public override bool CanCast() {
		return true;
	}

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
        if(di.source != GameModel.GetHero(parent.ownerSide) ){ return; }   
        // Damage below current health, such as 2 against 3, is not lethal and draws nothing.
        if(di.damage < damagedCard.curHealth ) { return; }
        if(GameModel.gameData.inCombat == false){ return; }
        if(damagedCard.cardType != CardTypeEnum.Ally ) { return; }
        GameModel.Draw(parent.ownerSide);
    }

}
