/*
 * A weapon that adds 1 damage when it is its hero's equipped weapon attacking an ally that costs 5
 * or more.
 */
using UnityEngine;

public class SwordOfMight : SpecificCard {

	public override void Init()
	{
		parent.cardName = "Sword of Might";
        parent.rarity = RarityEnum.Common;
		parent.usableBy =  UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
        parent.attack = 2;
        parent.durability = 3; 
	}
    
    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg) {
        if(check != GameModel.GetWeapon( GameModel.GetHero( parent) )   ) { return 0;}
        if(GameModel.gameData.target.cardType != CardTypeEnum.Ally){ return 0; }
        // A target costing 4 gets no bonus; one costing 5 gets +1.
        if(GameModel.gameData.target.castCost < 5){ return 0; }
        return 1;
    }

}
