/*
 * Defines an ally that hits back for 1 damage when an enemy hero or ally hurts it outside combat.
 * Its free ability renews 2 resources, and the usedAbility flag then makes OnTurnEnd deal the card
 * 99 damage.
 */
using UnityEngine;

public class TwistedFamiliarCard : SpecificCard {
	private bool usedAbility = false;

	public TwistedFamiliarCard() : base() {
	}

	public override void Init() {	
		parent.cardName = "Twisted Familiar";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
	}

	/// <summary>
	/// Each guard returns early, so only a nonzero, non-combat, non-HealthReduction hit on this
	/// card from an enemy hero or ally triggers the reply. The reply passes parent as its source.
	/// </summary>
	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return; }
		if (damagedCard != parent) { return; }
		if (di.source == null) { return; }
		if (di.source.ownerSide == parent.ownerSide) { return; }
		if (di.source.cardType != CardTypeEnum.Hero && di.source.cardType != CardTypeEnum.Ally) { return; }
		if (di.source == parent) { return; }
		if (di.damage == 0) { return; }
		if (di.isCombatDamage == true) { return; }
		if (di.damageType == AttackTypeEnum.HealthReduction) { return; }

		di.source.Damage(1, 0, parent);
	}

	public override int AbilityCost() { return 0; }
	public override bool CanUseAbility() {
		return true;
	}
	public override void OnUseAbility() {
		usedAbility = true;
		GameModel.RenewResources(2);
	}

	public override void OnTurnEnd() {
		if (usedAbility == true) {
			parent.Damage(99);
		}
	}
}
