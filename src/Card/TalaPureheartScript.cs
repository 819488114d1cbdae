/*
 * Tala Pureheart is a hero whose ability, for 3, makes one friendly ally a Protector and gives it
 * +1 base attack and +1 health with a buff effect. A target that is immune to shadow abilities
 * gets none of this.
 */
using System.Collections.Generic;
using UnityEngine;

public class TalaPureheartScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public TalaPureheartScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void	Init() {
		parent.cardName = "Tala Pureheart";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = (UsableBy.Elemental | UsableBy.Neutral);
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 30;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override void OnUseAbility() {
		// An immune target returns early, before any keyword, stat or effect is applied.
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		// The bitwise OR adds Protector and keeps every keyword the ally already has.
		targets[0].keywords |= KeywordAbilities.Protector;
		targets[0].GainBaseAttack(1);
		targets[0].GainHealth(1);
		DoEffect("sfx/PriestBuff", targets[0], 3);
	}

	public override bool CanUseAbility() {
		// The ability is usable only while at least one friendly ally exists.
		return GetAbilityTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_FriendlyAllies();
	}
	
	public override void StartTargeting () {
		targets.Clear();
		MoveCameraToPlayer();
	}
}
