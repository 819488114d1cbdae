/*
 * A weapon whose damage cannot be reduced by ally or armor abilities; it has no other custom
 * rules.
 */
using UnityEngine;

public class WarFlail : SpecificCard {

	public override void Init()
	{
		parent.cardName = "War Flail";
        parent.rarity = RarityEnum.Rare;
		parent.usableBy =  UsableBy.BattleMage | UsableBy.Templar;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
        parent.attack = 2;
        parent.durability = 4;

	}

	public override bool AllyAndArmorAbilitiesCanReduceDamage() {
		return false;
	}


}
