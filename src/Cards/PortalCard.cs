/*
 * Defines a Mage support card that stays in play as an item and grants haste to allies its owner
 * summons while it is there. OnSummoned records qualifying allies, CheckHasHaste answers from that
 * list, and the reset and destroy hooks drop entries. The card destroys itself on its third turn
 * start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PortalCard : SpecificCard
{
	int turnCountdown = 0;
	
	// Set up the card's upcast and visual attributes
	public override void Init()
	{
		parent.cardName 		= "Portal";
		parent.rarity			= RarityEnum.Common;
		parent.usableBy			= UsableBy.Mage;
		parent.cardType			= CardTypeEnum.Ability;
		parent.cardSubType		= CardSubTypeEnum.Support;
		parent.castCost			= 4;
	}
	
	// Put the card into play
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	
	List<QuasaRelCard> alliesGettingHasteFromPortal = new List<QuasaRelCard>();
	public override void OnSummoned(QuasaRelCard obj)
	{
		// Only a freshly summoned ally on the portal owner's side that was not summoned before is
		// recorded.
		if (obj.ownerSide != parent.ownerSide) return;
		if (obj.cardType != CardTypeEnum.Ally) return;
		if (obj.summonedAlready) return;
		if (!obj.justSummoned) return;
		
		alliesGettingHasteFromPortal.Add(obj);
	}
	
	public override bool CheckHasHaste(QuasaRelCard ally)
	{
		return alliesGettingHasteFromPortal.Contains(ally);
	}
	
	public override void OnCardReset(QuasaRelCard card)
	{
		if (alliesGettingHasteFromPortal.Contains(card)) alliesGettingHasteFromPortal.Remove(card);
	}
	
	public override void OnKilled()
	{
		alliesGettingHasteFromPortal = null;
	}
	
	public override void OnDestroyed(QuasaRelCard card)
	{
		if (card == parent)
		{
			alliesGettingHasteFromPortal = null;
			return;
		}
		if (alliesGettingHasteFromPortal.Contains(card)) alliesGettingHasteFromPortal.Remove(card);
	}

	public override float AI_ActionScore ()
	{
		if (CanCast()) return 10;
		return -10;
	}
	
	public override bool CanCast()
	{
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			// Casting is refused while any item in play has number 77 in the Crystals set.
			if (GameModel.GetItem(i).cardNumber == 77 && GameModel.GetItem(i).cardSet == CardSet.Crystals) return false;
		}
		return true;
	}
	
	public override void OnTurnStart()
	{
		// Every OnTurnStart call increments the count, so destruction happens on the third call;
		// the == check fires only that once.
		turnCountdown++;
		if (turnCountdown == 3) parent.DestroyCard();
	}
}
