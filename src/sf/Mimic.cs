/*
 * Implements an ability that casts an ability card costing 3 or less from either graveyard as the
 * caster's own. GetTargets scans both graveyards and skips copies of this card. OnCast removes the
 * pick from its graveyard, gives it to the caster and queues it as the clicked card. Mimic itself
 * is exiled, and a copied Spell is exiled too, instead of returning to a graveyard.
 */
using System.Collections.Generic;
using UnityEngine;

public class Mimic : SpecificCard {
	public Mimic() {
	}

	public override void Init () {
	  parent.cardName = "Mimic";
	  parent.rarity = RarityEnum.Uncommon;
	  parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;

	}

	public override int NumberOfTargets () {
		return 1;
	}

	public override List<QuasaRelCard> GetTargets () {
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.GraveyardCount(); i++) {
			QuasaRelCard c = GameModel.GetGraveyard(i);
			if (c.cardNumber == parent.cardNumber && c.cardSet == parent.cardSet) {
				continue;
			}
			if (c.cardType == CardTypeEnum.Ability && c.CanBeTargetedBy(parent) &&
				  c.castCost <= 3 && c.CanCast()) {
				ret.Add(c);
			}
		}
		for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++) {
			QuasaRelCard c = GameModel.GetEnemyGraveyard(i);
			if (c.cardNumber == parent.cardNumber && c.cardSet == parent.cardSet) {
				continue;
			}
			int origSide = c.ownerSide;
			// An enemy card's CanCast is tested as if the caster owned it. Its side is then
			// restored, so scanning changes no ownership.
			c.ownerSide = parent.ownerSide;
			if (c.cardType == CardTypeEnum.Ability && c.CanBeTargetedBy(parent) &&
				  c.castCost <= 3 && c.CanCast()) {
				ret.Add(c);
			}
			c.ownerSide = origSide;
		}
		return ret;
	}

	public override void StartTargeting () {
		ClearTargets();
		MoveToCastPosition();
	}

	public override void OnCast () {
		GraveyardListDisplay.CloseGraveyard();
		GameModel.RemoveGraveyard(targets[0], true);
		targets[0].ownerSide = parent.ownerSide;
		GameController.queuedClickedCard = targets[0];
		if (targets[0].cardSubType == CardSubTypeEnum.Spell) {
			targets[0].exileWhenMovedToGraveyard = true;
		}
		parent.exileWhenMovedToGraveyard = true;
		MoveCastCardToGraveyard();
	}

	public override bool CanCast () {
	  // Always returns false while the game model is simulating.
	  if (GameModel.isSimulating) {
	    return false;
	  }
		return GetTargets().Count > 0;
	}
}
