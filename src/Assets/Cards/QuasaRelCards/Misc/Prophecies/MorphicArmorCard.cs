/*
 * Elemental armor whose 3-cost shadow ability moves an attachment: the first target is an attached
 * card, the second is where it goes. GetAbilityTargets is called again after each pick and offers
 * candidates based on how many targets are already chosen, and OnUseAbility acts once both are
 * set, detaching the card, handing it to this side and recasting it on the second target.
 */
using UnityEngine;
using System.Collections.Generic;

public class MorphicArmorCard : SpecificCard {
	
	public MorphicArmorCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Morphic Armor";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 5;
		parent.defense = 2;
		parent.durability = 3;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override int NumberOfAbilityTargets() {
		return 2;
	}
	
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> allAttachSlots = new List<QuasaRelCard>();
		if (targets.Count == 0) {
			return GetTargets_AllAttachments(parent);
		} else if (targets[0].NumberOfTargets() == 0) {
			if (targets[0].attachedTo.ownerSide == targets[0].ownerSide) {
				bool allowed = true;
				for (int i = 0; i < GameModel.GetHero().attachedCards.Count; i++) {
					if (GameModel.GetHero().attachedCards[i].IsCardNumber(targets[0].cardNumber, targets[0].cardSet)) {
						allowed = false;
					}
				}
				if (allowed) {
					allAttachSlots.Add(GameModel.GetHero());
				}
			} else {
				bool allowed = true;
				for (int i = 0; i < GameModel.GetEnemyHero().attachedCards.Count; i++) {
					if (GameModel.GetEnemyHero().attachedCards[i].IsCardNumber(targets[0].cardNumber, targets[0].cardSet)) {
						allowed = false;
					}
				}
				if (allowed) {
					allAttachSlots.Add(GameModel.GetEnemyHero());
				}
			}
		} else {
			// The owner side is switched only for the GetTargets call, so candidates are computed
			// as if this item's owner held the card, and the original side is restored afterwards.
			int origOwnerSide = targets[0].ownerSide;
			targets[0].ownerSide = parent.ownerSide;
			allAttachSlots = targets[0].GetTargets();
			targets[0].ownerSide = origOwnerSide;
		}
		return allAttachSlots;
	}
	
	public override void OnUseAbility() {
		if (targets.Count == 2) {
			targets[0].attachedTo.RemoveAttachedCard(targets[0], true);
			targets[0].ownerSide = parent.ownerSide;
			targets[0].summonedAlready = false;
			targets[0].SetTarget(targets[1]);
			targets[0].OnCast();
			targets.Clear();
		}
	}
}
