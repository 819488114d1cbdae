/*
 * Armor that cancels non-combat damage to its owner's hero when that damage has a source card.
 */
using UnityEngine;

public class SpelleaterBands : SpecificCard
{
public SpelleaterBands()
{
}

public override void Init()
{
	parent.cardName = "Spelleater Bands";
	parent.rarity = RarityEnum.Epic;
	parent.usableBy = UsableBy.Archer | UsableBy.Mage;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Armor;

	parent.castCost = 6;

	parent.defense = 1;
	parent.durability = 5;
}

public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
{
	// Your hero cannot lose Health from non-combat damage.
	if (check.cardType == CardTypeEnum.Hero &&
	    check.ownerSide == parent.ownerSide &&
	    !isCombatDamage &&
		attacker != null)
	{
		// This applies only when all four conditions hold; combat damage, damage to allies or to
		// the opposing hero, and damage with a null attacker fall through to 0.
		return 99;
	}

	// draw damage is non-card damage
	if(damageType == AttackTypeEnum.EmptyDeck)
	{
		// Empty-deck damage gets no reduction, the same 0 that every other case reaching this
		// point gets.
		return 0;
	}

	return 0;
}
}
