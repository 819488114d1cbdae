/*
 * A location that, on the owner's turn, draws the owner a card and renews 1 resource whenever a
 * Support subtype card is cast. On their own turn the opponent may pay 2 to search their deck for
 * an Ability card. This needs a non-empty deck and room in hand, and is not offered during
 * simulation. StartTargeting moves every Ability card to the end of the deck, highlights them and
 * opens the deck list. OnUseAbility then closes the list, moves the chosen card to hand and
 * shuffles. The activation cannot be cancelled once started.
 */
using System.Collections.Generic;
using UnityEngine;

public class RavenscrestValleyOfSecretsCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Ravenscrest: Valley of Secrets";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Location;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 0;
		parent.usesShadowEnergy = true;
	}
	
	public override bool CanCast()
	{
		return GameModel.CanCastLocation(1, parent);
	}

	public override void OnCast()
	{
		GameModel.AddLocation(parent);
	}
	
	public override int AbilityCost()
	{
		return GameModel.CurSide() == parent.ownerSide ? 0 : 2;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return GameModel.CurSide() == parent.ownerSide ? 0 : 1;
	}
	
	public override bool CanBeCanceled()
	{
		return false;
	}
	
	public override bool CanUseAbility()
	{	
		if (GameModel.CurSide() == parent.ownerSide)
		{
			return false;
		}

		if (GameModel.isSimulating)
		{
			return false;
		}
		
		if (GameModel.DeckCount() == 0)
		{
			return false;
		}
		
		if (GameModel.HandCount() == GameModel.MaxHandSize())
		{
			return false;
		}
		
		return true;
	}
	
	private static bool IsValidAbilityTarget(QuasaRelCard check)
	{
		return check.cardType == CardTypeEnum.Ability;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		if (GameModel.CurSide() == parent.ownerSide)
		{
			return new List<QuasaRelCard>();
		}
		
		List<QuasaRelCard> retVal = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.DeckCount(); i++)
		{
			QuasaRelCard check = GameModel.GetDeck(i);
			if (IsValidAbilityTarget(check))
			{
				retVal.Add(check);
			}
		}
		
		return retVal;
	}

	public override void StartTargeting()
	{
		// On the owner's turn only the targets are cleared, since the owner's branch has no
		// targets to pick.
		ClearTargets();
		
		if (GameModel.CurSide() != parent.ownerSide)
		{
			GameModel.UnhighlightCards();
			GameModel.SetGameState(GameState.GameStateType.target);
			
			// Remove all ability cards and re-add them at the end of the deck.
			List<QuasaRelCard> pool = new List<QuasaRelCard>();
			for (int i = 0; i < GameModel.DeckCount(); i++)
			{
				QuasaRelCard check = GameModel.GetDeck(i);
				
				if (IsValidAbilityTarget(check))
				{
					pool.Add(check);
					GameModel.RemoveDeck(check);
			    	// RemoveDeck shifts later cards down by one, so the index is stepped back to
			    	// recheck this slot. Example: Ability cards at 2 and 3; after removing index 2
			    	// the second one moves to 2 and is still found.
			    	i--;
				}
			}
			
			for (int i = 0; i < pool.Count; i++)
			{
				// Re-adding in pool order keeps the Ability cards in their original relative
				// order, now grouped at the end of the deck.
				GameModel.AddDeck(pool[i]);
			}
			
			// Highlighting reuses GetAbilityTargets, which at this point lists the regrouped
			// Ability cards in their new deck order.
			GameModel.gameData.highlightedCards = GetAbilityTargets();
			DeckListDisplay.abilityCard = parent;
			DeckListDisplay.ShowDeck(GameModel.CurSide());
		}
	}
	
	public override void OnUseAbility()
	{
		if (GameModel.CurSide() != parent.ownerSide)
		{
			DeckListDisplay.CloseDeck();
			// Hand size is rechecked at resolution; with no target or a full hand nothing is
			// taken, but the deck is still shuffled.
			if ((targets.Count > 0) && (GameModel.HandCount() < GameModel.MaxHandSize()))
			{
				GameModel.RemoveDeck(targets[0]);
				GameModel.ShowCardForPlayer(targets[0]);
				GameModel.AddHand(targets[0]);
			}
			
			// Shuffle
			int shuffleNum = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
			GameModel.ShuffleDeck(GameModel.CurSide(), shuffleNum);
			
			// OnUsedShadowEnergy is called only when no card was chosen.
			if (targets.Count == 0)
			{
				GameModel.OnUsedShadowEnergy(parent);
			}
		}
		// Clearing here runs on both branches, so no target carries into the next use.
		targets.Clear();
	}
	
	public override void OnCardCast(QuasaRelCard check)
	{
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return;
		}
		
		if (check.cardSubType != CardSubTypeEnum.Support)
		{
			return;
		}
		
		GameModel.Draw(parent.ownerSide);
		GameModel.RenewResources(1);
	}
}
