/*
 * Sets up a card script whose Init writes fixed armor stats into its parent card.
 */
using UnityEngine;

//Dome of Energy - Armor (2/2)


public class DomeOfEnergy : SpecificCard
{
	public DomeOfEnergy()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Dome of Energy";
		parent.rarity = RarityEnum.Uncommon;
		// Bitwise OR combines both classes into one value.
		parent.usableBy = UsableBy.Barbarian | UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 3;
		parent.durability = 2;
		parent.defense = 2;
	}
}
