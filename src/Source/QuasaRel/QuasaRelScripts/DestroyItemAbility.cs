/*
 * Defines a hero card whose ability, for 4 energy, plays a fire-ball effect on one destroyable
 * item and deals it 99 damage. The item can be on either side. GetAbilityTargets collects
 * candidates from the own item list and then the enemy item list. CanUseAbility only asks that
 * this list be non-empty. The AI methods pick a target from the same list and score the ability by
 * which side that target is on.
 */
using System.Collections.Generic;
using UnityEngine;

public class DestroyItemAbility : SpecificCard {
	public override void Init() {

		parent.cardName = "Ter Adun";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human|UsableBy.Priest;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 30;
	}
	
	public override int AbilityCost() {
		return 4;
	}
	
	public override void OnUseAbility() {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		DoEffect("sfx/FireBall", targets[0], 3);
		targets[0].Damage(99, 3);
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		
		return false;
	}
	
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> result = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			if (GameModel.CheckCanItemBeDestroyed(GameModel.GetItem(i))) {
				result.Add(GameModel.GetItem(i));
			}
		}
		
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			if (GameModel.CheckCanItemBeDestroyed(GameModel.GetEnemyItem(i))) {
				result.Add(GameModel.GetEnemyItem(i));
			}
		}
		
		return result;
	}
	
	public override float AI_ActionScore() {
		// If every candidate is the AI's own item, the picked target stays on its own side, and
		// the score of -500 counts against using the ability.
		if (AI_PickBestTarget().ownerSide == parent.ownerSide) {
			return -500;
		}
		
		return 100;
	}
	
	public override QuasaRelCard AI_PickBestTarget() {
		List<QuasaRelCard> cards = GetAbilityTargets();
		// Starts from the first candidate even if it is an own item; the first enemy item in the
		// loop replaces it. An empty list makes cards[0] throw, so CanUseAbility has to be true
		// before this runs.
		QuasaRelCard best = cards[0];
		
		for (int i = 0; i < cards.Count; i++) {
			QuasaRelCard card = cards[i];
			if (card.ownerSide == parent.ownerSide) {
				continue;
			}
			
			if (best.ownerSide == parent.ownerSide) {
				best = card;
				continue;
			}
			
			// Enemy items are ranked as follows. A weapon always replaces the current best, so the
			// last weapon in the list wins. Armor replaces anything but a weapon. Any other item
			// replaces a best that is neither weapon nor armor only if its castCost is higher.
			// Example: for enemy items [armor, ring costing 5] the armor is kept.
			if (card.cardSubType == CardSubTypeEnum.Weapon) {
				best = card;
			}
			else if (card.cardSubType == CardSubTypeEnum.Armor && best.cardSubType != CardSubTypeEnum.Weapon) {
				best = card;
			}
			else if (best.cardSubType != CardSubTypeEnum.Weapon && best.cardSubType != CardSubTypeEnum.Armor && card.castCost > best.castCost) {
				best = card;
			}
		}
		
		return best;
	}
}
