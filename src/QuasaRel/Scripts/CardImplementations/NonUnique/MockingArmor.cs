/*
 * Armor item that adds itself to GameModel's items when cast, and marks its owner's hero as a
 * protector.
 */
using UnityEngine;

public class MockingArmor : SpecificCard
{
public MockingArmor()
{
}

public override void Init()
{
	parent.cardName = "Mocking Armor";
	parent.rarity = RarityEnum.Rare;
	parent.usableBy = UsableBy.Mage | UsableBy.Warrior;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Armor;

	parent.castCost = 6;

	parent.defense = 4;
	parent.durability = 2;
}

public override void OnCast()
{
	GameModel.AddItem(parent);
}

public override bool CheckIsProtector(QuasaRelCard checkCard)
{
	// Only the hero that GameModel.GetHero returns for this card's owner counts; every other card,
	// allies included, gets false.
	if (checkCard != GameModel.GetHero(parent))
	{
		return false;
	}

	return true;
}
}
