/*
 * Implements an ability that sets an enemy ally's current health and base attack to 1. It then
 * discards the top card of the caster's own deck, or deals 1 empty-deck damage to the caster's
 * hero if that deck is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class WaveCollapse : SpecificCard {
	public WaveCollapse() {
	}

	public override void Init () {
	  parent.cardName = "Wave Collapse";
	  parent.rarity = RarityEnum.Common;
	  parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	public override bool CanCast () {
		return GetTargets().Count > 0;
	}
	
	public override int NumberOfTargets () {
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets () {
	  return GetTargets_EnemyAllies();
	}
	
	public override void StartTargeting () {
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToEnemy();
	}

	public override void OnCast () {
		// Each gain is the difference to 1. Health 5 gains -4 and attack 3 gains -2, while a value
		// already at 1 gains 0.
		targets[0].GainHealth(1 - targets[0].curHealth, GameModel.GetHero());
		targets[0].GainBaseAttack(1 - targets[0].baseAttack);
		QuasaRelCard eDeckTop = null;
		if (GameModel.DeckCount() > 0) {
			eDeckTop = GameModel.GetDeck(GameModel.DeckCount() - 1);
			GameModel.RemoveDeck(eDeckTop);
			GameModel.AddGraveyard(eDeckTop);
		} else {
			GameModel.GetHero().Damage(1, 0f, null, false, true, AttackTypeEnum.EmptyDeck);
		}
		// The discard event fires only when a card was actually moved.
		if (eDeckTop != null) {
			GameModel.OnDiscardFromDeck(GameModel.CurSide(), eDeckTop);
		}
		MoveCastCardToGraveyard();
	}
}
