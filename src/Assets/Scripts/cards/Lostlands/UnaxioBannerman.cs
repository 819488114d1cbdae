/*
 * Defines a Templar ally with a free ability that discards an ability card from hand and can grant
 * haste to a targetable Templar ally. Its passive gives +1 attack to each other Templar ally on
 * its side during a turn in which an ability card was discarded from that side's hand. Targeting
 * has two steps: ability cards in hand first, then targetable Templar allies.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnaxioBannerman : SpecificCard {
	bool conditionMet;
	public UnaxioBannerman(){
	}
	public override void Init() {
		parent.cardName = "Unaxio Bannerman";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
	}
	public override int AbilityCost() {
		return 0;
	}
	public override int NumberOfAbilityTargets() {
		return 2;
	}
	public override void StartTargeting() {
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> potentialTargets = new List<QuasaRelCard> ();
		// No targets picked yet means the first step, choosing the card to discard.
		if (targets.Count == 0) {
			for(int a = 0; a < GameModel.HandCount(); a++) {
				QuasaRelCard hand = GameModel.GetHand(a);
				if(hand.cardType == CardTypeEnum.Ability) {
					potentialTargets.Add (hand);
				}
			}
		} else {
			for(int a = 0; a < GameModel.AlliesCount(); a++) {
				QuasaRelCard ally = GameModel.GetAlly(a);
				if(ally.cardSubType == CardSubTypeEnum.Templar && ally.CanBeTargetedBy(parent)){
					potentialTargets.Add (ally);
				}
			}
		}
		return potentialTargets;
	}
	public override bool CanUseAbility() {
		return GetAbilityTargets ().Count > 0;
	}
	public override void OnUseAbility() {
		GameModel.RemoveHand (targets [0]);
		GameModel.AddGraveyard (targets [0]);
		// Raising the discard sets off discard reactions, such as another card's OnDiscardFromHand
		// handler.
		GameModel.OnDiscardFromHand (parent.ownerSide, targets [0]);

		if (targets.Count > 1) {
			// Bitwise OR adds the Haste flag and keeps any keywords already set.
			targets[1].keywords |= KeywordAbilities.Haste;
		}
		ClearTargets ();
	}
	public override int GetAttackValueChange(QuasaRelCard card) {
		if(!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return 0;
		}
		// The game data flags are relative to the current side. The owner's hand uses the "my
		// hand" flag on its own turn and the "enemy hand" flag otherwise.
		if(parent.ownerSide == GameModel.CurSide()) {
			if(!GameModel.gameData.abilityWasDiscardedFromMyHandThisTurn) {
				return 0;
			}
		} else {
			if(!GameModel.gameData.abilityWasDiscardedFromEnemyHandThisTurn) {
				return 0;
			}
		}
		// The Bannerman itself and the opposing side's cards get no bonus.
		if(card.ownerSide != parent.ownerSide || card == parent) {
			return 0;
		}
		if(card.cardType != CardTypeEnum.Ally || card.cardSubType != CardSubTypeEnum.Templar) {
			return 0;
		}
		return 1;
	}
}
