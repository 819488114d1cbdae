/*
 * Implements an ability that targets one enemy ally, sets its health to 1, and then sends itself
 * to the graveyard. It can only be cast while an enemy ally exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class ThePerfectShot : SpecificCard {
	#region implemented abstract members of SpecificCard
	
	public override void Init ()
    {
        parent.cardName = "The Perfect Shot";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
	}
	
	public override bool CanCast()
	{
        return GetTargets().Count > 0;
	}

	public override List<QuasaRelCard> GetTargets ()
	{
        return GetTargets_EnemyAllies();
	}

	public override int NumberOfTargets ()
	{
        return 1;
	}

	public override void OnCast ()
	{
        // The amount is 1 minus the uncapped health, so an ally at 5 gains -4 and ends at 1.
        targets[0].GainHealth(1 - targets[0].curHealthNotCapped);
        MoveCastCardToGraveyard();
	}
	#endregion
}
