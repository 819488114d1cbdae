/*
 * Hits two different enemies with 1 electric damage each and plays a lightning effect on each
 * target. It then empties the target list and moves the card to the graveyard.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticShock : SpecificCard
{
	public StaticShock()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Static Shock";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
		if(GetTargets().Count > 0)
		{
			return true;
		}
		
		return false;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_DifferentEnemies();
	}
	
	public override int NumberOfTargets()
	{
		return 2;
	}
	
	public override void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		// Loops over targets.Count rather than NumberOfTargets, so fewer chosen targets simply
		// means fewer hits.
		for(int i = 0; i < targets.Count; i++)
		{
			DoEffect("sfx/Lightning", targets[i], 3.5f);
			targets[i].Damage(1, 1.5f, GameModel.GetHero(), false, false, AttackTypeEnum.Electric);
		}
	
		// Clearing here means a later cast starts from an empty target list.
		targets.Clear();
		
		
		
		MoveCastCardToGraveyard();
	}
}
