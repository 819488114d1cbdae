/*
 * A location with a different effect for each side. On the owner's turn a free use, allowed only
 * when gameData.artifactAtLeast4ccEnteredOrLeftPlayThisTurn is set, renews 2 resources and draws
 * the owner a card. On their own turn the opponent may pay 4 to destroy one artifact item on
 * either side that GameModel.GetHero() can target. The location then passes to the current side
 * with its ability ready again.
 */
using System.Collections.Generic;
using UnityEngine;

public class TheWildsTradingPortCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "The Wilds: Trading Port";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(4, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}
	
	public override int AbilityCost()
	{
		return GameModel.CurSide() == parent.ownerSide ? 0 : 4;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return GameModel.CurSide() == parent.ownerSide ? 0 : 1;
	}
	
	public override bool CanUseAbility()
	{
		return GameModel.CurSide() == parent.ownerSide ? GameModel.gameData.artifactAtLeast4ccEnteredOrLeftPlayThisTurn : (GetAbilityTargets().Count > 0);
	}
	
	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> retVal = new List<QuasaRelCard>();
		
		// The owner's branch adds nothing, which matches NumberOfAbilityTargets returning 0 for
		// the owner.
		if (GameModel.CurSide() == parent.ownerSide)
		{
		}
		else
		{
			for (int i = 0; i < GameModel.ItemsCount(); i++)
			{
				QuasaRelCard check = GameModel.GetItem(i);
				
				// Targetability is checked against GameModel.GetHero(), the same hero for both
				// item lists.
				if ((check.cardSubType == CardSubTypeEnum.Artifact) && check.CanBeTargetedBy(GameModel.GetHero()))
				{
					retVal.Add(check);
				}
			}
			
			for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
			{
				QuasaRelCard check = GameModel.GetEnemyItem(i);
				
				if ((check.cardSubType == CardSubTypeEnum.Artifact) && check.CanBeTargetedBy(GameModel.GetHero()))
				{
					retVal.Add(check);
				}
			}
		}
		
		return retVal;
	}

	public override void StartTargeting()
	{
		targets.Clear();
	}

	public override void OnUseAbility()
	{
		if (GameModel.CurSide() == parent.ownerSide)
		{
			// The flag is tested again at resolution, so the owner gains nothing if it is unset by
			// then.
			if (GameModel.gameData.artifactAtLeast4ccEnteredOrLeftPlayThisTurn)
			{
				// Renew 2 resources and draw a card
				GameModel.RenewResources(2);
				GameModel.Draw(parent.ownerSide);
			}
		}
		else
		{
			DoEffect("sfx/FireBall", targets[0], 3.0f);
			targets[0].Damage(99, 3.0f);	// Destroy target artifact in play
			// After the transfer the current player becomes the owner and can use the owner's
			// branch, subject to that turn's artifact flag.
			parent.ownerSide = GameModel.CurSide();
			parent.SetAbilityExhausted(false);
		}
		
		targets.Clear();
	}
}
