/*
 * Ythan Redthorn is a hero whose ability, for 3, marks one friendly card for the rest of the turn.
 * Through the CheckShouldExhaustAfterAttack, CheckHasAmbush, IgnoresStealth and IgnoresProtector
 * hooks, the marked card can attack twice and has ambush. While passives are usable, it also
 * ignores stealth and protector. OnTurnEnd clears the mark and recalculates the card's attack, and
 * OnCardReset drops it if the card is reset.
 */
using System.Collections.Generic;

public class YthanRedthornScript : SpecificCard {
	/// <summary>
	/// Set when the ability resolves on a card that is not immune, and cleared at turn end.
	/// </summary>
	private bool usedAbility;
	/// <summary>
	/// The card the ability was used on; null when no card is marked.
	/// </summary>
	private QuasaRelCard usedOn;
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public YthanRedthornScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Ythan Redthorn";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = (UsableBy.Neutral | UsableBy.Shadow);
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_AllFriendly();
	}
	
	public override void StartTargeting () {
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override void OnUseAbility() {
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		usedAbility = true;
		usedOn = targets[0];
	}

	public override void OnTurnEnd () {
		usedAbility = false;
		if (usedOn != null) {
			// Recalculates the formerly marked card's attack before the reference is dropped.
			usedOn.UpdateAttack();
		}
		usedOn = null;
	}

	public override bool CheckShouldExhaustAfterAttack (QuasaRelCard check) {
		if (!usedAbility) {
			return true;
		}
		if (usedOn != check) {
			return true;
		}
		// For the marked card, the first attack (attackCount 1) leaves it ready; the second
		// (attackCount 2) exhausts it.
		if (check.attackCount < 2) {
			return false;
		}
		return true;
	}

	public override void OnCardReset (QuasaRelCard card) {
		if (card == usedOn) {
			usedOn = null;
		}
	}

	public override bool CheckHasAmbush (QuasaRelCard check) {
		// Only the marked card gets ambush; this check does not look at usedAbility.
		if (check != usedOn) {
			return false;
		}
		return true;
	}
	
	public override bool IgnoresStealth(QuasaRelCard target, QuasaRelCard attacker) {
		// The stealth and protector bypasses apply only while the hero's passive abilities are
		// usable.
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return false;
		}
		if (attacker != usedOn) {
			return false;
		}
		return true;
	}
	
	public override bool IgnoresProtector(QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return false;
		}
		if (card != usedOn) {
			return false;
		}
		return true;
	}
}
