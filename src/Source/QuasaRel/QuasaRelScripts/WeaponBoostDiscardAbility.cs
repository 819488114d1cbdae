/*
 * Defines a hero card whose ability, for 3 energy, adds 2 attack to the hero's current weapon
 * until turn end and makes OnSpecialCase discard from the enemy hand. The usedAbility flag links
 * the hooks. OnUseAbility sets it and refreshes the weapon's attack. GetAttackValueChange and
 * OnSummoned read it, so a weapon summoned later also gets the bonus. OnSpecialCase discards while
 * it is set, and OnTurnEnd clears it and recomputes the attack to drop the bonus.
 */
using UnityEngine;

public class WeaponBoostDiscardAbility : SpecificCard {
	private bool usedAbility;
	
	public override void Init() {

		parent.cardName = "Serena Thoughtripper";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow|UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 27;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override bool CanUseAbility() {
		return true;
	}
	
	public override void OnTurnEnd() {
		usedAbility = false;
		
		if (GameModel.GetWeapon(parent) != null) {
			GameModel.GetWeapon(parent).UpdateAttack();
		}
	}
	
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (usedAbility && (card == GameModel.GetWeapon(parent))) {
			return 2;
		}
		
		return 0;
	}
	
	public override void OnUseAbility() {
		usedAbility = true;
		
		if (GameModel.GetWeapon(parent) != null) {
			GameModel.GetWeapon(parent).UpdateAttack();
			DoEffect("sfx/PriestBuff", GameModel.GetWeapon(parent), 3);
		}
	}
	
	public override void OnSummoned(QuasaRelCard card){
		if (usedAbility && card.cardSubType == CardSubTypeEnum.Weapon) {
			card.UpdateAttack();
		}
	}

	public override void OnSpecialCase() {
		if (usedAbility) {
			// Switches the current side to this card's owner so the enemy-hand calls read the
			// opponent's hand. It is restored on both exit paths, and the restore comes before
			// OnDiscardFromHand fires.
			int oldSide = GameModel.CurSide();
			GameModel.SetCurSide(parent.ownerSide);
			if (GameModel.EnemyHandCount() <= 0) {
				GameModel.SetCurSide(oldSide);
				return;
			}
			
			int target = 0;
			// The check above guarantees a non-zero divisor. The index is 613 plus an id plus the
			// deck count, modulo the enemy hand size; e.g. mid 10, deck 7, hand 3 gives 630 % 3 =
			// 0.
			if (GameManager.mid != 0) {
				target = ((613+GameManager.mid+GameModel.DeckCount()) % GameModel.EnemyHandCount());
			}
			else {
				target = ((613+GameManager.qid+GameModel.DeckCount()) % GameModel.EnemyHandCount());
			}
			
			QuasaRelCard discarded = GameModel.GetEnemyHand(target);
			int discardedSide = discarded.ownerSide;
			
			GameModel.RemoveHand(discarded);
			GameModel.AddGraveyard(discarded);
			GameModel.SetCurSide(oldSide);
			
			GameModel.OnDiscardFromHand(discardedSide, discarded);
			
		}
	}
}
