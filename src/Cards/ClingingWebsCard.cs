/*
 * Defines a 2-cost Mage ability that webs one enemy ally for 2. The target comes from the targets
 * this card may disable, and the AI picks it with the shared disable heuristic.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClingingWebsCard : SpecificCard
{
	int turnCountdown = 0;
	// Set up the card's upcast and visual attributes
	public override void Init()
	{
		parent.cardName 		= "Clinging Webs";
		parent.rarity			= RarityEnum.Common;
		parent.usableBy			= UsableBy.Mage;
		parent.cardType			= CardTypeEnum.Ability;
		parent.castCost			= 2;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_EnemyAllies_ForDisable(parent);
	}
	
	public override void OnCast()
	{
		// The card is discarded before the web is applied, and targets[0] is still read
		// afterwards.
		MoveCastCardToGraveyard();
		QuasaRelCard target = targets[0];
		target.Web(2);
	}

	public override QuasaRelCard AI_PickBestTarget ()
	{
		return BestTargetToDisable(GetTargets());
	}
	
}
