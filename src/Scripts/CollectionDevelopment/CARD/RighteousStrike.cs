/*
 * Defines a common Priest ability costing 3 that takes two targets in order, an enemy and then a
 * friendly card. It deals 2 magic damage to the first and heals the second by 2, then goes to the
 * graveyard.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using System.Collections.Generic;
using SharpUnit;
using HiddenObjective;

public class RighteousStrike : SpecificCard {

    public RighteousStrike() {
    }

    public override void Init () {
		parent.cardName = "Righteous Strike";
		
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets() {
		return 2;
	}
	
	public override List<QuasaRelCard> GetTargets() {
	
		// Once one target is chosen, the second pick switches to friendly cards and the camera
		// follows.
		if (targets.Count == 1)
		{
            MoveCameraToPlayer();
            return GetTargets_AllFriendly();
		}

        return GetTargets_AllEnemies();
	}
	
	public override void StartTargeting() {
		targets.Clear();
	
		if (targets.Count == 0)
		{
			MoveToCastPosition();
            MoveCameraToEnemy();
		}
		else
		{
            MoveCameraToPlayer();
		}
	}
	
	public override bool CanCast() {
		// Casting needs at least one card on each list, so both picks can be made.
		if (GetTargets_AllEnemies().Count == 0)
		{
			return false;
		}
		
		if (GetTargets_AllFriendly().Count == 0)
		{
			return false;
		}
		
		return true;
	}
	
	public override void OnCast() {
        MoveCameraToAll();

		if (targets.Count > 0)
		{
            targets[0].Damage(2, 0.5f, parent, false, false, AttackTypeEnum.Magic);
		}
		
		if (targets.Count == 2)
		{
            targets[1].Heal(2, parent);
		}
		
		MoveCastCardToGraveyard();
	}
}
