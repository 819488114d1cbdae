/*
 * Defines an ally whose 2-cost ability picks one enemy ally and makes CheckCanUsePassiveAbilities
 * return false for it. usedOnList holds the chosen cards, and the target's attack and health are
 * recomputed right after it is added. The list is emptied on init, on cast and at turn start, and
 * OnCardReset removes a single card.
 */
using UnityEngine;
using System.Collections.Generic;

public class MorbidAcolyteCard : SpecificCard {
	private List<QuasaRelCard> usedOnList = new List<QuasaRelCard>();

	public MorbidAcolyteCard() : base() {
	}

	public override void Init() {
		parent.cardName = "Morbid Acolyte";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
		usedOnList.Clear();
	}

	public override void OnCast() {
		GameModel.AddAlly(parent);
		usedOnList.Clear();
	}

	//////////////
	// ABILITY //
	/////////////

	public override int AbilityCost() { return 2; }
	public override bool CanUseAbility() {
		// The ability is offered only while at least one enemy ally exists, matching the
		// enemy-ally target list.
		return GameModel.EnemyAlliesCount() > 0;
	}
	public override void OnUseAbility() {
		usedOnList.Add(targets[0]);
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}

	public override void OnTurnStart() {
		// Clearing the list here ends every card's effect at the next turn start.
		usedOnList.Clear();
	}

	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override bool CheckCanUsePassiveAbilities(QuasaRelCard check) {
		if (usedOnList.Contains(check)) {
			return false;
		}

		return true;
	}

	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}

	public override void OnCardReset(QuasaRelCard card) {
		if (usedOnList.Contains(card)) {
			usedOnList.Remove(card);
		}
	}
}
