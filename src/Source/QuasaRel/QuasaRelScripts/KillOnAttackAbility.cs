/*
 * For the rest of the turn, gives the hero's weapon +1 attack and hits each living non-hero target
 * of the hero's attacks for 99 more damage. isUsedAbility holds this state. OnTurnEnd clears it
 * and recomputes the weapon's attack so the bonus is removed.
 */
using UnityEngine;

public class KillOnAttackAbility : SpecificCard {
	private bool isUsedAbility;
	
	public override void Init() {

		parent.cardName = "Logan Stonebreaker";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human|UsableBy.Priest;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 30;
	}
	
	public override int AbilityCost() {
		return 4;
	}
	
	public override bool CanUseAbility() {
		return true;
	}
	
	public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target) {
		if (target.cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		
		if (isUsedAbility) {
			// The shadow-energy flag is forced true only for this extra hit and then restored.
			// abortCombat is set before the damage is dealt.
			bool oldState = GameModel.gameData.usedShadowEnergy;
			GameModel.gameData.usedShadowEnergy = true;
			
			// A target whose reduction of a 99 sword hit returns 99 is left alone, as are heroes
			// and attacks made by anyone but this hero.
			if (attacker == parent && target.curHealth > 0 && target.cardType != CardTypeEnum.Hero && target.GetDamageReduction(target, 99, parent, false, AttackTypeEnum.Sword) != 99) {
				GameModel.gameData.abortCombat = true;
				target.Damage(99, 0, parent);
			}
			
			GameModel.gameData.usedShadowEnergy = oldState;
		}
	}
	
	public override int NumberOfAbilityTargets() {
		return 0;
	}
	
	public override void OnSummoned(QuasaRelCard card){
		// A weapon summoned while the ability is active gets its attack recomputed, so the +1
		// applies at once.
		if (isUsedAbility && card.cardSubType == CardSubTypeEnum.Weapon) {
			card.UpdateAttack();
		}
	}
	
	public override void OnUseAbility() {
		isUsedAbility = true;
		
		if (GameModel.GetWeapon(parent) != null) {
			GameModel.GetWeapon(parent).UpdateAttack();
			DoEffect("sfx/PriestBuff", GameModel.GetWeapon(parent), 3);
		}
	}
	
	public override void OnTurnEnd() {
		if (isUsedAbility) {
			isUsedAbility = false;
			
			if (GameModel.GetWeapon(parent) != null) {
				GameModel.GetWeapon(parent).UpdateAttack();
			}
		}
	}
	
	/// <summary>
	/// Only the weapon GetWeapon(parent) returns right now gets the +1.
	/// </summary>
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (isUsedAbility && (card == GameModel.GetWeapon(parent))) {
			return 1;
		}
		
		return 0;
	}
	
	public override float AI_ActionScore() {
		// The AI uses the ability only with a weapon equipped.
		if (GameModel.GetWeapon(parent) != null) {
			return 100;
		}
		
		return -100;
	}
}
