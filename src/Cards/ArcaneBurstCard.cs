/*
 * Defines a Mage ability that deals 2 magic damage to each chosen target from the shared
 * different-enemies list, allowing up to four targets, then discards itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArcaneBurstCard : SpecificCard
{	
	// Set up the card's upcast and visual attributes
	public override void Init()
	{
		parent.cardName 		= "Arcane Burst";
		parent.rarity			= RarityEnum.Common;
		parent.usableBy			= UsableBy.Mage;
		parent.cardType			= CardTypeEnum.Ability;
		parent.castCost			= 4;
	}
	
	public override bool CanCast()
	{
		if (GetTargets().Count > 0) return true;
		return false;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_DifferentEnemies();
	}
	
	public override int NumberOfTargets()
	{
		return 4;
	}
	
	public override void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		for (int i = 0; i < targets.Count; i++)
		{
			DoEffect("sfx/ArcaneMage", targets[i], 6);
			// deal 2 damage to each target
			targets[i].Damage(2, 4, GameModel.GetHero(), false, false, AttackTypeEnum.Magic);
		}
		// Clears the chosen targets before the card goes to the graveyard, so the next targeting
		// pass starts from an empty list.
		targets.Clear();
		MoveCastCardToGraveyard();
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		return BestTargetForDamage(GetTargets(), 2);
	}
}
