/*
 * Defines an ally that fully absorbs combat damage of 2 or less by reporting the whole amount as
 * reduction, and reduces nothing otherwise.
 */
using UnityEngine;

public class IronhideKarashCard : SpecificCard {
	public IronhideKarashCard() : base() {
	}

	public override void Init() {	
		parent.cardName = "Ironhide Karash";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 2;
	}

	public override int GetDealtDamageReduction(int damage, bool isCombatDamage) {
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return 0; }

		if (damage > 2) { return 0; }// Not if we aren't able to reduce its entirety!
		if (isCombatDamage == false) { return 0; }

		// For example, a combat hit of 2 returns 2 and is fully absorbed, while a hit of 3 returns
		// 0 and lands in full.
		return damage;
	}
}
