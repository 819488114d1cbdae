/*
 * Picks any card from either graveyard, then removes from the game every card in that same
 * graveyard sharing the target's card number and set, healing the caster's hero by one per card
 * removed. The graveyard searched is chosen by whether the target's ownerSide is the current side.
 */
using UnityEngine;
using System.Collections.Generic;

public class WizentsPrayer : SpecificCard {
	public WizentsPrayer()
	{
		
	}
	
	// Override this method to initialize this card
	public override void Init()
	{
		// Card info
		parent.cardName = "Wizent's Prayer";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		
		// Card type
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override bool CanCast() // Overwrite this method if there are conditions that must be meet before this card can be cast
	{
		if( GetTargets().Count > 0 )
			return true;
		
		return false;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> validTargets = new List<QuasaRelCard>();
		
		// Both the current side's graveyard and the enemy graveyard feed the list, so CanCast
		// fails only when both are empty.
		for(int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			QuasaRelCard c = GameModel.GetGraveyard(i);
			validTargets.Add(c);
		}
		
		for(int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
		{
			QuasaRelCard c = GameModel.GetEnemyGraveyard(i);
			validTargets.Add(c);
		}
		
		return validTargets;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		
		MoveToCastPosition();
	}
	
	public override void OnCast()
	{
		GraveyardListDisplay.CloseGraveyard();
		
		int targetNumber = targets[0].cardNumber;
		CardSet targetSet = targets[0].cardSet;
		int removedCards = 0;
		
		if( targets[0].ownerSide == GameModel.CurSide() )
		{
			for(int i = 0; i < GameModel.GraveyardCount(); i++)
			{
				QuasaRelCard c = GameModel.GetGraveyard(i);
				if( c.cardNumber == targetNumber && c.cardSet == targetSet )
				{
					GameModel.RemoveGraveyard(c, true);
					GameModel.RemoveFromTheGame(c, true);
					// Stepping i back re-checks slot i, matching a removal that shifts later cards
					// down. Example: three matching copies give removedCards = 3 and 3 health.
					i--;
					removedCards++;
				}
			}
		}
		else
		{
			for(int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
			{
				QuasaRelCard c = GameModel.GetEnemyGraveyard(i);
				if( c.cardNumber == targetNumber && c.cardSet == targetSet )
				{
					GameModel.RemoveGraveyard(c, true);
					GameModel.RemoveFromTheGame(c, true);
					i--;
					removedCards++;
				}
			}
		}
		
		QuasaRelCard hero = GameModel.GetHero();
		
		hero.GainHealth(removedCards);
		
		// The cast card goes to the graveyard only after the scan, so that move can't add it to
		// the count.
		MoveCastCardToGraveyard();
	}
}
