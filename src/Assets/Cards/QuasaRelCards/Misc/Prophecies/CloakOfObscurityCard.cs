/*
 * Ninja and rogue armor whose 2-cost shadow ability gives one chosen friendly ally both stealth
 * and ambush. The chosen ally is kept in usedOn, which CheckHasStealth and CheckHasAmbush compare
 * against, and OnTurnStart clears it, so the grant lasts until the next turn starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class CloakOfObscurityCard : SpecificCard {
	private QuasaRelCard usedOn;
	
	public CloakOfObscurityCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Cloak of Obscurity";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Ninja|UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
	
	public override int AbilityCost() {
		return 2;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_FriendlyAllies();
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	/// <summary>
	/// An ally immune to shadow abilities is not recorded, so it gains neither keyword.
	/// </summary>
	public override void OnUseAbility() {
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		usedOn = targets[0];
	}
	
	public override bool CheckHasStealth(QuasaRelCard check) {
		if (usedOn != check) {
			return false;
		}
		return true;
	}
	
	public override bool CheckHasAmbush(QuasaRelCard check) {
		if (usedOn != check) {
			return false;
		}
		return true;
	}
	
	public override void OnTurnStart() {
		usedOn = null;
	}
}
