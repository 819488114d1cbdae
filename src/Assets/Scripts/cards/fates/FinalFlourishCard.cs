/*
 * Card ability for the human side that costs 1 and picks two targets in turn: first a friendly
 * ally that can be targeted and damaged, then an enemy from GetTargets_AllEnemies. GetTargets
 * switches lists once the first target is chosen, and CanCast needs both lists to be non-empty.
 * OnCast deals 99 damage to the first target, credited to the hero, and 3 to the second if one was
 * picked, then sends the card to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

public class FinalFlourishCard : SpecificCard {

	public FinalFlourishCard () {


	}

	public override void Init () {


		parent.cardName = "Final Flourish";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 1;

	}

	public override bool CanCast () {

	    if (GetFriendlyAllyToKill().Count > 0 && GetTargets_AllEnemies().Count > 0) {
            return true;
        }

        return false;
    }

	public override int NumberOfTargets () {
		return 2;
	}

	List<QuasaRelCard> GetFriendlyAllyToKill () {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.AlliesCount(); i++) {
            QuasaRelCard c = GameModel.GetAlly(i);
            if (c.CanBeTargetedBy(parent) && c.CanBeDamaged(false)) {
                targets.Add(c);
            }
        }

        return targets;
    }

	public override List<QuasaRelCard> GetTargets () {
	    if (targets.Count == 0) {
            return GetFriendlyAllyToKill();
        }

        MoveCameraToEnemy();
        return GetTargets_AllEnemies();
    }
	

	public override void StartTargeting () {
        MoveToCastPosition();
        // Clearing targets here makes the next GetTargets call return the friendly allies again,
        // so targeting always starts at the first phase.
        targets.Clear ();
        MoveCameraToPlayer();
    }

	public override void OnCast () {
        targets[0].Damage(99, 2f, GameModel.GetHero());

        if (targets.Count > 1) {
            targets[1].Damage(3, 0.5f, parent);
        }


        MoveCastCardToGraveyard();
    }

}
