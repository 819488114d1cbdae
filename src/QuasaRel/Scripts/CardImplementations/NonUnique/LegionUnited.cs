/*
 * Armor item whose GetDamageReduction returns how much non-combat damage to cancel on Ally cards
 * of its owner's side, so that at most 2 gets through.
 */
using UnityEngine;

public class LegionUnited : SpecificCard
{
public LegionUnited()
{
}

public override void Init()
{
	parent.cardName = "Legion United";
	parent.rarity = RarityEnum.Rare;
	parent.usableBy = UsableBy.Warrior;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Armor;

	parent.castCost = 5;

	parent.defense = 2;
	parent.durability = 3;
}

public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
{
	// Allies you control cannot lose more than 2 Health from non-combat damage.
	if (check.cardType == CardTypeEnum.Ally &&
	    check.ownerSide == parent.ownerSide &&
	    !isCombatDamage )
	{
		// For damage 5 this returns 3, leaving 2. Damage of 2 or less returns 0.
		return Mathf.Max(0, damage - 2);
	}

	return 0;
}
}
