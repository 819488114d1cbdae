/*
 * Defines a Hunter ability that plays a flame effect on one enemy ally and applies its result only
 * when the animation finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlamingArrowCard : SpecificCard
{
	// Set up the card's upcast and visual attributes
	public override void Init()
	{
		parent.cardName 		= "Flaming Arrow";
		parent.rarity			= RarityEnum.Common;
		parent.usableBy			= UsableBy.Hunter;
		parent.cardType			= CardTypeEnum.Ability;
		parent.castCost			= 3;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetTargets()
	{	
		return GetTargets_EnemyAllies();
	}
	
	public override void OnCast()
	{
		// AnimationDone is passed as the completion callback, so setting the target on fire, the 2
		// fire damage and the discard all wait for the effect to end.
		DoEffect("sfx/FlameMage", targets[0], 3f, AnimationDone, false);
	}
	
	public void AnimationDone()
	{
		targets[0].SetOnFire(GameModel.GetHero(parent));
		targets[0].Damage(2, 0, GameModel.GetHero(), false, true, AttackTypeEnum.Fire);
		MoveCastCardToGraveyard();
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		return BestTargetForDamage(GetTargets(), 2);
	}
}
