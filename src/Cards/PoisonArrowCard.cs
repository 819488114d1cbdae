using System.Collections.Generic;
using UnityEngine;

public class PoisonArrowCard : SpecificCard
{
	// Set up the card's upcast and visual attributes
	public override void Init()
	{
		parent.cardName 		= "Poison Arrow";
		parent.rarity			= RarityEnum.Common;
		parent.usableBy			= UsableBy.Hunter;
		parent.cardType			= CardTypeEnum.Ability;
		parent.castCost			= 2;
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
		DoEffect("sfx/PoisonGasMage", targets[0], 2f, OnAnimationDone, false);
	}
	
	public void OnAnimationDone()
	{
		// Poison and disable the target
		targets[0].Poison(GameModel.GetHero(parent));
		targets[0].Disable(1);
		// move the card to the graveyard
		MoveCastCardToGraveyard();
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		return BestTargetToDisable(GetTargets());
	}
}
