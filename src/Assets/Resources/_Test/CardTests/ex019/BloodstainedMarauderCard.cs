/*
 * Defines an ally whose attack rises by the health it is missing. OnDamage asks the parent to
 * update its attack after each hit to this card.
 */
using UnityEngine;

public class BloodstainedMarauderCard : SpecificCard {
	public BloodstainedMarauderCard() : base() {
	}

	public override void Init() {
		parent.cardName = "Bloodstained Marauder";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Ravager;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}

	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if (damagedCard != parent) { return; }

		parent.UpdateAttack();
	}

	public override int GetAttackValueChange(QuasaRelCard card) {
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return 0; }

		if (card != parent) { return 0; }
		if (parent.curHealthNotCapped > parent.maxHealth) { return 0; }

		// For example, maxHealth 4 and curHealthNotCapped 1 give +3. Health above max is cut off
		// by the check above, so the change is never negative.
		return parent.maxHealth - parent.curHealthNotCapped;
	}
}
