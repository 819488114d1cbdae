/*
 * Armor that, each time an enemy Ally is destroyed, gives its hero 1 shadow energy and then deals
 * 2 damage to that same hero.
 */
using UnityEngine;

public class ShadowArmor : SpecificCard
{
public ShadowArmor()
{
}

public override void Init()
{
	parent.cardName = "Shadow Armor";
	parent.rarity = RarityEnum.Rare;
	parent.usableBy = UsableBy.Mage | UsableBy.Warrior | UsableBy.Archer;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Armor;

	parent.castCost = 6;

	parent.defense = 2;
	parent.durability = 4;
}

public override void OnDestroyed(QuasaRelCard card)
{
	// Gain 1 Shadow and 2 Damage each time an enemy Ally is destroyed
	if (card.ownerSide == parent.ownerSide)
	{
		return;
	}

	if (card.cardType != CardTypeEnum.Ally)
	{
		return;
	}

	// The two guards above let only opposing Ally cards through; friendly cards and non-ally cards
	// are ignored.
	QuasaRelCard hero = GameModel.GetHero(parent);
	hero.SetShadowEnergy(hero.shadowEnergy + 1);
	// The hero is passed as the source of its own damage.
	hero.Damage(2, 0f, hero, false, false);
}
}
