/*
 * Defines an ally card that, after it deals positive combat damage to a hero, returns that hero's
 * weapon from play to the weapon's original owner's hand. It also counts as a defender only when
 * the attacker is a hero. Both hooks do nothing while GameModel reports that this card's passive
 * abilities cannot be used.
 */
using UnityEngine;

public class BraxnorianTemptress : SpecificCard {

	public BraxnorianTemptress () {}

	public override void Init () {
		parent.cardName = "Braxnorian Temptress";

		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 2;

		parent.attack = 2;
		parent.maxHealth = 2;
	}

	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		if (!di.isCombatDamage) {
			return;
		}
		if (di.source != parent) {
			return;
		}
		if(di.damage <= 0) {
			return;
		}
		if (damagedCard.cardType != CardTypeEnum.Hero) {
			return;
		}
		// With a full hand the return is skipped and the weapon stays in play.
		if (GameModel.HandCount(damagedCard.originalOwner) >= GameModel.MaxHandSize(damagedCard.originalOwner)) {
			return;
		}
		QuasaRelCard weapon = GameModel.GetWeapon(damagedCard);
		if (weapon == null) {
			return;
		}
		// The weapon is reset, removed from the items, and given back its original owner's side
		// before AddHand.
		weapon.ResetCard();
		GameModel.RemoveItem(weapon);
		weapon.ownerSide = weapon.originalOwner;
		GameModel.AddHand(weapon);
		
		// Detach the visual and tween it to half a unit below the damaged hero.
		if (weapon.gameObject != null) {
			weapon.gameObject.transform.parent = null;
			Vector3 pos = damagedCard.gameObject.transform.position;
			pos.y -= 0.5f;
			sTween.moveTo(weapon.gameObject, 0.5f, 1f, pos);
		}
	}

	public override bool CheckIsDefender(QuasaRelCard checkCard, QuasaRelCard attacker) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return false;
		}
		if (checkCard != parent) {
			return false;
		}
		if (attacker.cardType != CardTypeEnum.Hero) {
			return false;
		}
		return true;
	}
}
