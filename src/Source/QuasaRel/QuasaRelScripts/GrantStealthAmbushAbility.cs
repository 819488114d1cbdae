/*
 * Gives one friendly ally stealth, ambush and haste until the next turn starts by remembering it
 * in usedOn. The three Check overrides only compare against that field. The field is cleared at
 * turn start and when the marked card is reset or destroyed, so a removed card keeps no buffs.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrantStealthAmbushAbility : SpecificCard {
	/// <summary>
	/// Null means no card holds the buffs. Only one card can hold them at a time, so a second use
	/// moves them to the new target.
	/// </summary>
	private QuasaRelCard usedOn = null;
	
	public override void Init() {

		parent.cardName = "Lance Shadowstalker";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow|UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 27;
	}
	
	public override int AbilityCost() {
		return 4;
	}
	
	public override bool CanUseAbility() {
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		
		return false;
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_FriendlyAllies();
	}
	
	public override void StartTargeting(){
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override bool CheckHasHaste(QuasaRelCard ally) {
		return usedOn == ally;
	}
	
	public override void OnUseAbility() {
		// An immune target returns early and leaves usedOn unchanged, so a card that was already
		// buffed keeps its buffs.
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		
		usedOn = targets[0];
		DoEffect("sfx/PriestBuff", targets[0], 3);
		// Refreshes the target's effects so the new flags from the Check overrides show at once.
		targets[0].UpdateEffects();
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
	
	public override void OnCardReset(QuasaRelCard card) {
		if (card == usedOn) {
			usedOn = null;
		}
	}
	
	public override void OnDestroyed(QuasaRelCard card) {
		if (card == usedOn) {
			usedOn = null;
		}
	}
	
	
	/// <summary>
	/// Picks the ally with the highest attack. On a tie the earlier card wins, and an empty list
	/// returns null.
	/// </summary>
	public override QuasaRelCard AI_PickBestTarget() {
		int best = -99;
		QuasaRelCard bestCard = null;
		
		List<QuasaRelCard> cards = GetAbilityTargets();
		
		for (int i = 0; i < cards.Count; i++) {
			int score = 0;
			
			score = cards[i].attack;
			
			if (score > best) {
				best = score;
				bestCard = cards[i];
			}
		}
		
		return bestCard;
	}
}
