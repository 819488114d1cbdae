/*
 * Implements a two-target ability. The first pick is a friendly ally that can be targeted and
 * damaged, and it is destroyed with 99 damage. The second pick is any enemy, which takes damage
 * equal to the sacrificed ally's cast cost, capped at 5. GetTargets returns the first list while
 * no target is chosen and the enemy list afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnergyExtraction : SpecificCard {
	public EnergyExtraction() {
	}

	public override void Init () {
		parent.cardName = "Energy Extraction";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override bool CanCast () {
		if (GetFriendlyAllyToKill().Count > 0 &&
		    GetTargets_AllEnemies().Count > 0) {
			return true;
		}
		return false;
	}

	public override int NumberOfTargets () {
		return 2;
	}
	
	private List<QuasaRelCard> GetFriendlyAllyToKill() {
	  List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			QuasaRelCard c = GameModel.GetAlly (i);
			if (c.CanBeTargetedBy(parent) && c.CanBeDamaged(false)) {
				ret.Add(c);
			}
		}
		return ret;
	}
	
	public override List<QuasaRelCard> GetTargets () {
	  if (targets.Count == 0) {
		  return GetFriendlyAllyToKill();
	  } else {
			MoveCameraToEnemy();
			return GetTargets_AllEnemies();
	  }
	}
	
	public override void StartTargeting () {
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}

	// targets[0] is ally that is killing self
	// target[1] is location for X damage.

	public override void OnCast () {
		// The cost is read before the ally is destroyed. For example, a cost-7 ally gives 5 damage
		// and a cost-2 ally gives 2.
		int amtDamage = targets[0].castCost;
		if (amtDamage > 5) {
			amtDamage = 5;
		}
		targets[0].Damage(99, 1f, GameModel.GetHero());
		// Skips the enemy damage when only the sacrifice was chosen.
		if (targets.Count > 1) {
		  targets[1].Damage(amtDamage, 2f, GameModel.GetHero(), false, false);
		}
		MoveCastCardToGraveyard();
	}
}
