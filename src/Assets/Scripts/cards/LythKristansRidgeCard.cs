/*
 * A location whose ability costs 3 and can be used on either player's turn, with targets drawn
 * from GetTargets_DifferentEnemies. On the owner's turn the target count equals the number of
 * friendly Ice-attack allies, and each non-immune target takes 3 Ice damage. On the opponent's
 * turn a single non-immune target takes 3 Ice damage, and the location passes to the current side
 * with its ability ready again.
 */
using System.Collections.Generic;
using UnityEngine;

public class LythKristansRidgeCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Lyth: Kristan's Ridge";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(2, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}
	
	public override int AbilityCost()
	{
		return 3;
	}
	
	public override bool CanUseAbility()
	{	
		return true;
	}
	
	private int NumberFriendlyIceAttackAllies()
	{
		int retVal = 0;
		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			QuasaRelCard check = GameModel.GetAlly(i);
			if (check.attackType == AttackTypeEnum.Ice)
			{
				retVal++;
			}
		}
		
		return retVal;
	}
	
	public override int NumberOfAbilityTargets()
	{
		// Example: an owner with two Ice-attack allies selects two targets; with none, the ability
		// has zero targets.
		return GameModel.CurSide() == parent.ownerSide ? NumberFriendlyIceAttackAllies() : 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		return GetTargets_DifferentEnemies();
	}

	public override void OnUseAbility()
	{
		if (GameModel.CurSide() == parent.ownerSide)
		{
			for (int i = 0; i < targets.Count; i++)
			{
				if (!targets[i].cardScript.IsImmuneToShadowAbilities())
				{
					DoEffect("sfx/IceShardEladwen", targets[i], 5.0f);
					targets[i].Damage(3, 4.0f, GameModel.GetHero(), false, false, AttackTypeEnum.Ice);
				}
			}
			targets.Clear();
		}
		else
		{
			// An immune target ends the ability before the ownership change, so the opponent does
			// not take the location over.
			if (targets[0].cardScript.IsImmuneToShadowAbilities())
			{
				return;
			}
			
			DoEffect("sfx/IceShardEladwen", targets[0], 5.0f);
			targets[0].Damage(3, 4.0f, GameModel.GetHero(GameModel.CurSide()), false, false, AttackTypeEnum.Ice);
			// Giving ownership to the current side and un-exhausting the ability lets the new
			// owner use it again, now on the owner's branch.
			parent.ownerSide = GameModel.CurSide();
			parent.SetAbilityExhausted(false);
			ClearTargets();
		}
	}
}
