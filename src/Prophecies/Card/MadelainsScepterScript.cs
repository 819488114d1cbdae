/*
 * Madelain's Scepter is a priest weapon (cost 6, attack 2, durability 4) with a free ability. Once
 * the hero has attacked this turn, it deals 2 magic damage from the hero to one chosen enemy ally.
 * Targets that are immune to shadow abilities are left unharmed.
 */
using System.Collections.Generic;

public class MadelainsScepterScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public MadelainsScepterScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Madelain's Scepter";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 6;
		parent.attack = 2;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanUseAbility() {
		// The ability stays locked until the hero has attacked during the current turn.
		if (!GameModel.gameData.heroAttackedThisTurn) {
			return false;
		}
		// With no enemy allies there is nothing to target.
		if (GetAbilityTargets().Count == 0) {
			return false;
		}
		return true;
	}
	
	public override int AbilityCost() {
		return 0;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}
	
	public override void OnUseAbility() {
		if (!targets[0].cardScript.IsImmuneToShadowAbilities()) {
			// The damage is dealt with the owner's hero as its source and is typed as Magic.
			targets[0].Damage(2, 0, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic);
		}
	}
}
