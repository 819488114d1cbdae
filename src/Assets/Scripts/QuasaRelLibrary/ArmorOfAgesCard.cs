/*
 * An epic armor item card: Init writes its name, rarity, usable-by flags, cost 6, durability 6 and
 * defense 6 onto parent, and AI scoring uses the shared hero-item rule.
 */
using UnityEngine;
using System;

using Random = UnityEngine.Random;

public class ArmorOfAgesCard : SpecificCard {

	
	public ArmorOfAgesCard(){
		
	}

	override public void Init(){
		parent.cardName = "Armor of Ages";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = (UsableBy)(8 + 512);
		parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Armor;

		parent.castCost = 6;
		parent.durability = 6;
		parent.defense = 6;
	}

    override public float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }


}
