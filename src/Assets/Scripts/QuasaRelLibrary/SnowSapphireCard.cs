/*
 * A rare armor item card: Init sets its name, usable-by flags, cost 6, defense 2 and durability 4
 * on parent, and the AI scores it with the shared hero-item rule.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class SnowSapphireCard : SpecificCard {

	
	public SnowSapphireCard(){
		
	}

	override public void Init(){
		parent.cardName = "Snow Sapphire";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)(8 + 16);
		parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;

		parent.castCost = 6;
		parent.defense = 2;
		parent.durability = 4;
	}


    override public float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }
}
