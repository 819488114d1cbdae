/*
 * Hunter ally (cost 2, 2/2, bow) whose summon moves a trap or Hunter attachment from the owner's
 * deck to hand. StartTargeting reorders the deck and opens the deck view with valid cards
 * highlighted. OnCast then places the ally, closes the view, moves the pick to hand if there is
 * room, and reshuffles.
 */
using UnityEngine;
using System.Collections.Generic;

public class KrugalTrapper : SpecificCard {

	public KrugalTrapper()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Krugal Trapper";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;

		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 2;
		parent.attackType = AttackTypeEnum.Bow;
	}
	
	public bool OnSummonAbilityActive()
	{
		bool _true =  true;
		return (GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == _true);
	}
	
	public override int NumberOfTargets()
	{
		return (OnSummonAbilityActive() ? 1 : 0);
	}
	
	public override bool CanBeCanceled()
	{
		return false;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for (int i = 0 ; i < GameModel.DeckCount() ; i++)
		{
			QuasaRelCard target = GameModel.GetDeck(i);
			
			if (IsValidAbilityTarget(target))
			{
				targets.Add(target);
			}
		}
		return targets;
	}
	
	/// <summary>
	/// Any trap qualifies regardless of class, while attachments qualify only when usable by
	/// Hunter.
	/// </summary>
	static private bool IsValidAbilityTarget(QuasaRelCard check)
	{
		return ((check.cardSubType == CardSubTypeEnum.Trap) ||
				(check.usableBy == UsableBy.Hunter && check.cardSubType == CardSubTypeEnum.Attachment));
	}
	
	public override void StartTargeting()
	{
		ClearTargets();
		GameModel.UnhighlightCards();
		GameModel.SetGameState(GameState.GameStateType.target);
		List<QuasaRelCard> everyTarget = new List<QuasaRelCard>();
		for (int i = 0 ; i < GameModel.DeckCount() ; i++)
		{
			QuasaRelCard target = GameModel.GetDeck(i);
			if (IsValidAbilityTarget(target))
			{
				everyTarget.Add(target);
				
				// The i-- assumes RemoveDeck shifts later cards down one slot, so the card now at
				// index i is checked instead of skipped.
				GameModel.RemoveDeck(target);
				i--;
			}
		}
		// Valid cards are re-added through AddDeck only after the scan, so the scan never meets a
		// re-added card.
		for (int i = 0 ; i < everyTarget.Count ; i++)
		{
			GameModel.AddDeck(everyTarget[i]);
		}
		GameModel.gameData.highlightedCards = GetTargets();
		DeckListDisplay.abilityCard = parent;
		DeckListDisplay.ShowDeck(parent.ownerSide);
	}
	
	public override void OnCast()
	{
		GameModel.AddAlly(parent);
		DeckListDisplay.CloseDeck();

		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}

		// With a full hand, the chosen card stays in the deck, but the shuffle below still runs.
		if (targets.Count > 0 && GameModel.HandCount() < GameModel.MaxHandSize())
		{	
			GameModel.RemoveDeck(targets[0]);
			GameModel.ShowCardForPlayer(targets[0]);
			GameModel.AddHand(targets[0]);
		}
		// Example seed: decks of 20 and 18 plus heroes at 25 and 30 health gives 93.
		int seed = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		GameModel.ShuffleDeck(GameModel.CurSide(), seed);
		targets.Clear();
	}

	public override bool DisableDragWhenCast()
	{
		return true;
	}
}
