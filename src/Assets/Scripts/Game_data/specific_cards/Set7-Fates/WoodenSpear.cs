/*
 * A weapon that adds 1 damage only while its durability is exactly 1. The bonus needs it to be its
 * hero's equipped weapon with an ally as the opposing card, whether attacking or defending.
 */
using UnityEngine;

public class WoodenSpear : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Wooden Spear";
        parent.rarity = RarityEnum.Common;
		parent.usableBy =  UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 3;
        parent.attack = 1;
        parent.durability = 3; 
	}
    
    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg) {
        // Starting at durability 3, there is no bonus at 3 or 2, only once durability drops to 1.
        if (parent.durability != 1)
            return 0;
        if(check != GameModel.GetWeapon( GameModel.GetHero( parent) )   ) { return 0;}
        if(GameModel.gameData.target.cardType != CardTypeEnum.Ally){ return 0; }
        return 1;
    }
    
    public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg) {        
        if (parent.durability != 1)
            return 0;
        if(check != GameModel.GetWeapon( GameModel.GetHero( parent) )   ) { return 0;}
        // When defending, the bonus depends on the attacker recorded in gameData being an ally.
        if(GameModel.gameData.attacker.cardType != CardTypeEnum.Ally){ return 0; }
        return 1;
    }

    
}
