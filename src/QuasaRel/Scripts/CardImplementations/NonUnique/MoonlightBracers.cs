/*
 * Armor that, when it is itself destroyed, adds one durability to its hero's weapon.
 */
using UnityEngine;

public class MoonlightBracers : SpecificCard
{
public MoonlightBracers()
{
}

public override void Init()
{
	parent.cardName = "Moonlight Bracers";
	parent.rarity = RarityEnum.Uncommon;
	parent.usableBy = UsableBy.Mage | UsableBy.Warrior;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Armor;

	parent.castCost = 3;

	parent.durability = 2;
	parent.defense = 2;
}

public override void OnDestroyed(QuasaRelCard card)
{
	// +1 durability to your weapon
	if(card != parent)
	{
		return;
	}

	// OnDestroyed is called for other cards too, so the guard above keeps the bonus to this
	// armor's own destruction.
	QuasaRelCard hero = GameModel.GetHero(parent);
	QuasaRelCard weapon = GameModel.GetWeapon(hero);
	// With no weapon equipped the bonus is lost.
	if(weapon != null)
	{
		weapon.durability++;
		weapon.UpdateDurability(false);
	}
}
}
