/*
 * Defines a one-target mage attachment that can be cast only when a weapon item is in play, and
 * attaches itself to the chosen weapon. Afterwards, when the hero GetHero returns for that weapon
 * deals nonlethal combat damage to an ally, the ally is frozen with Freeze(2).
 */
using UnityEngine;
using System.Collections.Generic;

public class KelvinsCharm : SpecificCard {

	public KelvinsCharm () {}

	public override void Init () {
		parent.cardName = "Kelvin's Charm";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	/// <summary>
	/// Collects every weapon-subtype card in GameModel's item list, and CanCast needs at least one.
	/// </summary>
	public override List<QuasaRelCard> GetTargets() {
		List<QuasaRelCard> itemTargets = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			QuasaRelCard item = GameModel.GetItem(i);
			if (item.cardSubType == CardSubTypeEnum.Weapon) {
				itemTargets.Add(item);
			}
		}
		return itemTargets;
	}

	public override bool CanCast() {
		return GetTargets().Count > 0;
	}

	public override void StartTargeting() {
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override void OnCast() {
		targets[0].AttachCard(parent);
	}

	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if (di.source != GameModel.GetHero(parent.attachedTo)) {
			return;
		}
		if (!di.isCombatDamage) {
			return;
		}
		if (di.damage == 0) {
			return;
		}
		// Lethal hits are skipped: 3 damage against 3 current health freezes nothing, but 2
		// against 3 freezes.
		if (di.damage >= damagedCard.curHealth) {
			return;
		}
		if (damagedCard.cardType != CardTypeEnum.Ally) {
			return;
		}
		damagedCard.Freeze(2);
	}
}
