/*
 * A location that lets its owner, on their own turn, pay 3 to put one ally from hand into play, as
 * long as that ally passes its own CanCast. GetSummoningCostIncrease returns -1 for any card on
 * turns other than the owner's and 0 on the owner's turn. While it is the active location, the
 * non-owner draws at the start of their turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnmorGarinaRoadCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Anmor: Garina Road";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(5, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}

	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override int AbilityCost()
	{
		return 3;
	}
	
	public override bool CanUseAbility()
	{
		if (GameModel.CurSide() != parent.ownerSide)
			return false;
		
		// The ability is offered only when at least one ally in hand can currently be cast, so
		// OnUseAbility always has a candidate to choose from.
		return (GetAbilityTargets().Count > 0);
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> retVal = new List<QuasaRelCard>();
		
		for (int i = 0; i < GameModel.HandCount(); i++)
		{
			QuasaRelCard check = GameModel.GetHand(i);
			if ((check.cardType == CardTypeEnum.Ally) && check.CanCast())
			{
				retVal.Add(check);
			}
		}
		
		return retVal;
	}

	public override void OnUseAbility()
	{
		if (targets.Count > 0)
		{
			// In the visual game the chosen ally is handed to GameController's click handling. If
			// a click is already queued, the target goes into prevClickedCard so the queued click
			// is not overwritten. The simulation branch moves the card from hand to allies
			// directly instead.
			if (!GameModel.isSimulating && (parent.gameObject != null))
			{
				// VISUAL GAME
				if (GameController.queuedClickedCard != null)
				{
					GameController.prevClickedCard = targets[0];
				}
				else
				{
					GameController.queuedClickedCard = targets[0];
				}
			}
			else
			{
				// SIMULATION
				GameModel.RemoveHand(targets[0]);
				GameModel.AddAlly(targets[0]);
			}
		}
	}

	public override int GetSummoningCostIncrease(QuasaRelCard card)
	{
		// Example: owner is side 0; on side 0's turn this returns 0, and on side 1's turn it
		// returns -1.
		if (GameModel.CurSide() == parent.ownerSide)
		{
			return 0;
		}
		
		return -1;
	}
	
	public override void OnTurnStart()
	{
		if ((GameModel.CurSide() != parent.ownerSide) && (GameModel.GetActiveLocation() == parent))
		{
			// With sides 0 and 1, 1 - ownerSide is the other side, which is the side whose turn is
			// starting here.
			GameModel.Draw(1 - parent.ownerSide);
		}
	}
}
