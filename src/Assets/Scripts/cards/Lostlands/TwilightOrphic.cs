/*
 * Defines a Twilight Tribe ally with two passive effects, both needing passive abilities to be
 * usable. On its first summon it gives 1 health to each other Twilight Tribe ally on its side.
 * When it is destroyed it takes 1 health from every ally on the opposing side.
 */
using UnityEngine;

public class TwilightOrphic : SpecificCard {
	public TwilightOrphic () {
	}
	public override void Init() {
		parent.cardName = "Twilight Orphic";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
	}
	public override void OnSummoned(QuasaRelCard card) {
		if(card != parent) {
			return;
		}
		if(!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		// Guards against re-summons repeating the heal.
		if(parent.summonedAlready) {
			return;
		}
		for(int a = 0; a < GameModel.AlliesCount(parent.ownerSide); a++) {
			QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, a);
			if(ally.cardSubType == CardSubTypeEnum.TwilightTribe && ally != parent) {
				ally.GainHealth (1);
			}
		}
	}
	public override void OnDestroyed(QuasaRelCard card) {
		if(card != parent) {
			return;
		}
		if(!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		// With sides 0 and 1, 1 - ownerSide picks the other side: side 0 gives 1, and side 1 gives
		// 0.
		for(int a = 0; a < GameModel.AlliesCount(1-parent.ownerSide); a++) {
			QuasaRelCard ally = GameModel.GetAlly(1-parent.ownerSide, a);
			// A negative GainHealth with this card as source takes 1 health from each opposing
			// ally.
			ally.GainHealth (-1, parent);
		}
	}
}
