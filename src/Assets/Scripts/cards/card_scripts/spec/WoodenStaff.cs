/*
 * An Uncommon Mage or Rogue weapon with no ability; it only restricts which cards may be attacked.
 */
using UnityEngine;

public class WoodenStaff : SpecificCard{


	public WoodenStaff()
	{}
	
	public override void Init()
	{
		this.parent.cardName = "Wooden Staff";
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Mage | UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 3;
		this.parent.attack = 1;
		this.parent.durability = 5;
		
	}

	public override bool CanAttack (QuasaRelCard check)
	{
		// A hero on this card's own side cannot be attacked; an enemy hero or any ally can.
		if(check.cardType == CardTypeEnum.Hero && check.ownerSide == this.parent.ownerSide)
			return false;
		else
			return true;
	}
}
