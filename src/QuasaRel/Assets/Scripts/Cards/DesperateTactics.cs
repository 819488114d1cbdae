/*
 * A Warrior ability that breaks its owner's weapon and hits one enemy for the weapon's attack plus
 * one. GetTargets offers the hero's weapon as the first target, turning the camera to the player,
 * and all enemies as the second. CanCast needs both a targetable weapon and at least one enemy.
 */
using System.Collections.Generic;
using UnityEngine;

public class DesperateTactics : SpecificCard {
	
    public DesperateTactics() {}

    override public void Init() {
        parent.cardName = "Desperate Tactics";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }

	public override int NumberOfTargets () {
		return 2;
	}
	
	public override List<QuasaRelCard> GetTargets () {
		List<QuasaRelCard> toReturn = new List<QuasaRelCard>();
		
		if (targets.Count == 0) {
			MoveCameraToPlayer();
			QuasaRelCard card = GameModel.GetWeapon(GameModel.GetHero(parent.ownerSide));
			if (card != null && card.CanBeTargetedBy(parent)) {
				toReturn.Add(card);
			}
		}
		else {
			return GetTargets_AllEnemies();
		}
		return toReturn;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		if (targets.Count == 1) {
			MoveToCastPosition();
			MoveCameraToEnemy();
		}
        else {
            MoveCameraToPlayer();
        }
    }
	
	public override bool CanCast () {
		bool someBool = true;
		
		if (GetTargets_AllEnemies().Count == 0) {
			return false;
		}
		
		QuasaRelCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent.ownerSide));
		return (weapon != null) && (weapon.CanBeTargetedBy(parent) == someBool);
	}
	
	public override void OnCast () {
		MoveCameraToAll();
		
		if (targets.Count > 0 && GameModel.CheckCanItemBeDestroyed(targets[0])) {
			// Damage is read before the weapon takes 99, so a weapon with 3 attack deals 4. If the
			// weapon cannot be destroyed nothing is hit, but the card still goes to the graveyard.
			int damage = targets[0].attack + 1;
			targets[0].Damage(99, 0.5f, parent);
			
			if (targets.Count > 1) {
				targets[1].Damage(damage, 0.5f, parent);
			}
		}
		
		MoveCastCardToGraveyard();
    }
}
