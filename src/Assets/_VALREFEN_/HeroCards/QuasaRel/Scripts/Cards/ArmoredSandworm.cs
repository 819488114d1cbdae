/*
 * Defines a 5-cost ally whose passive reduces damage dealt to itself by 2, whatever the attacker,
 * the damage type or whether the damage comes from combat.
 */
using UnityEngine;

// Armored Sandworm
public class ArmoredSandworm : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Armored Sandworm";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 2;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;

		// The hook is called with other cards as well, and for them the reduction stays 0. For
		// example, a 3-damage hit on this card is cut by 2.
		if (check == parent)
		{
			return 2;
		}
		return 0;
	}
}
