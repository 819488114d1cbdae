/*
 * Artifact item that lets its owner view the top card of the deck and, for an ability cost of 1,
 * move that card to the other end. The card at the last deck index is taken as the top.
 * OnUseAbility empties the rest of the deck from index 0 upward into a temporary list, adds the
 * old top card back first, then re-adds the others in the order they were removed.
 */
using UnityEngine;
using System.Collections.Generic;
/***********************************
 * Battle Plans
 * Item Artifact 2
 * Common
 * Hunter
 * Look at the top card of your deck. Move it to the other end of your deck. (1)
 */

public class BattlePlansCard : SpecificCard
{
	public BattlePlansCard()
	{
	}
	
	/////////////////////////
	
	public override void Init()
	{
		parent.cardName = "Battle Plans";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
	}
	public override bool CanCast()
	{
    	for (int i = 0; i < GameModel.ItemsCount(); ++i)
		{
			if (GameModel.GetItem(i).cardNumber == parent.cardNumber && GameModel.GetItem(i).cardSet == parent.cardSet)
				return false;
		}
		return true;
	}
	public override void OnCast()
    {
		GameModel.AddItem(parent);
	}
	public override bool CanViewTopCard()
	{
		return true;
	}
	public override int AbilityCost() { return 1; }
	public override bool CanUseAbility()
	{
		// At least two cards are needed, since with one card the move would change nothing.
		if (GameModel.DeckCount() > 1)
			return true;
		return false;
	}
	public override void OnUseAbility()
	{
		QuasaRelCard topCard = GameModel.GetDeck(GameModel.DeckCount() - 1);
		GameModel.RemoveDeck(topCard);
		List<QuasaRelCard> tempCards = new List<QuasaRelCard>();
		while (GameModel.DeckCount() > 0)
		{
			QuasaRelCard removed = GameModel.GetDeck(0);
			tempCards.Add(removed);
			GameModel.RemoveDeck(removed);
		}
		GameModel.AddDeck(topCard);
		for (int i = 0; i < tempCards.Count; ++i)
			GameModel.AddDeck(tempCards[i]);

		UpdateHand();
	}
	public override float AI_ActionScore()
	{
		if (CanCast())
			return 100f; // Always a great find
		return -100f;
	}
}
