/*
 * Defines a warrior attachment that targets an armor item, attaches to it and adds one durability.
 * When it is destroyed, it detaches and takes that durability away again. While attached, it
 * reports its armor as not destroyable and any other item as destroyable.
 */
using UnityEngine;

public class LythiteCoating : SpecificCard {

	public LythiteCoating () {}

	public override void Init () {
		parent.cardName = "Lythite Coating";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	public override bool CanCast() {
		return GetTargets().Count > 0;
	}

	public override System.Collections.Generic.List<QuasaRelCard> GetTargets() {
		System.Collections.Generic.List<QuasaRelCard> itemTargets = new System.Collections.Generic.List<QuasaRelCard>();
		for (int i = 0; i < GameModel.ItemsCount(); ++i) {
			QuasaRelCard item = GameModel.GetItem(i);
			if (item.cardSubType == CardSubTypeEnum.Armor) {
				bool alreadyHas = false;
				// Armor that already carries an attachment numbered 34 in the Prophecies set is
				// left out of the targets.
				for (int j = 0; j < item.attachedCards.Count; ++j) {
					if (item.attachedCards[j].IsCardNumber(34, CardSet.Prophecies)) {
						alreadyHas = true;
					}
				}
				if (!alreadyHas) {
					itemTargets.Add(item);
				}
			}
		}
		return itemTargets;
	}

	public override void StartTargeting() {
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override void OnCast() {
		targets[0].AttachCard(parent);
		// Durability rises by one after attaching and is refreshed with UpdateDurability(false);
		// OnDestroyed reverses this.
		++targets[0].durability;
		targets[0].UpdateDurability(false);
	}

	public override void OnDestroyed(QuasaRelCard card) {
		if (card != parent) {
			return;
		}
		// Relies on targets[0] still holding the armor chosen at cast time.
		targets[0].RemoveAttachedCard(parent);
		targets[0].DecreaseDurability();
	}

	public override bool CheckCanItemBeDestroyed(QuasaRelCard card) {
		if (card == parent.attachedTo) {
			return false;	// This cannot be destroyed without destroying parent.attachedTo -> the item shield
		}
		return true;
	}
}
