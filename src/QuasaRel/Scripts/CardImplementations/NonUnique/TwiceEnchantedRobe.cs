/*
 * Mage armor with only base stats and no behavior: 3 defense, 2 durability, cast cost 5.
 */
using UnityEngine;

public class TwiceEnchantedRobe : SpecificCard
{
public TwiceEnchantedRobe()
{
}

public override void Init()
{
	parent.cardName = "Twice Enchanted Robe";
	parent.rarity = RarityEnum.Rare;
	parent.usableBy = UsableBy.Mage;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Armor;

	parent.castCost = 5;

	parent.defense = 3;
	parent.durability = 2;
}
}
