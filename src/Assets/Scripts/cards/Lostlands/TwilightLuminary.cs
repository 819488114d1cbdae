/*
 * Defines a Twilight Tribe ally that uses shadow energy. While passives are usable, it grants
 * haste to its side's other Twilight Tribe cards costing 2 or less. Its ability opens the owner's
 * deck view to fetch a Twilight Tribe ally into hand, then reshuffles. StartTargeting moves
 * matching cards to the end of the deck, highlights them and shows the deck. OnUseAbility closes
 * the view, draws the chosen card if there is room, shuffles, and reports shadow energy use when
 * nothing was chosen. The ability cannot be canceled once started.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwilightLuminary : SpecificCard {
	public TwilightLuminary(){
	}
	public override void Init() {
		parent.cardName = "Twilight Luminary";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 6;
		parent.usesShadowEnergy = true;
	}
	public override bool CheckHasHaste(QuasaRelCard ally) {
		if(!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return false;
		}
		if(ally.ownerSide != parent.ownerSide) {
			return false;
		}
		// For example, a card costing 2 qualifies and one costing 3 does not.
		if(ally.castCost > 2) {
			return false;
		}
		// Excludes the Luminary itself even though it is also Twilight Tribe.
		if(ally != parent && ally.cardSubType == CardSubTypeEnum.TwilightTribe) {
			return true;
		}
		return false;
	}
	public override int AbilityCost() {
		return 2;
	}
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	public override bool CanBeCanceled() {
		return false;
	}
	public override bool CanUseAbility() {
		// Refuses to start with an empty deck or a hand already at its maximum size.
		if(GameModel.DeckCount () == 0) {
			return false;
		}
		if(GameModel.HandCount() == GameModel.MaxHandSize()) {
			return false;
		}
		return true;
	}
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> potential = new List<QuasaRelCard> ();
		for(int a = 0; a < GameModel.DeckCount(); a++) {
			QuasaRelCard ally = GameModel.GetDeck(a);
			if(IsValidAbilityTarget(ally)){
				potential.Add (ally);
			}
		}
		return potential;
	}
	static bool IsValidAbilityTarget(QuasaRelCard check) {
		return check.cardType == CardTypeEnum.Ally && check.cardSubType == CardSubTypeEnum.TwilightTribe;
	}
	public override void StartTargeting() {
		ClearTargets ();
		GameModel.UnhighlightCards ();
		GameModel.SetGameState (GameState.GameStateType.target);
		
		List<QuasaRelCard> newDeck = new List<QuasaRelCard>();
		for(int a = 0; a < GameModel.DeckCount(); a++) {
			QuasaRelCard card = GameModel.GetDeck(a);
			if(IsValidAbilityTarget(card)){ //move valid target cards to bottom of deck
				newDeck.Add (card);
				GameModel.RemoveDeck(card);
				// Steps back because RemoveDeck shifts later cards down one index; otherwise the
				// card after each removed one would be skipped.
				a--;
			}
		}
		for(int a = 0; a < newDeck.Count; a++) {
			GameModel.AddDeck(newDeck[a]);
		}
		// Highlights are computed after the reorder, so they come from the new deck order.
		GameModel.gameData.highlightedCards = GetAbilityTargets ();
		DeckListDisplay.abilityCard = parent;
		DeckListDisplay.ShowDeck(parent.ownerSide);
	}
	public override void OnUseAbility() {
		DeckListDisplay.CloseDeck();
		// Hand room is checked again, and a target may be absent when the player picks nothing.
		if (targets.Count > 0 && GameModel.HandCount() < GameModel.MaxHandSize()) {
			GameModel.RemoveDeck(targets[0]);
			GameModel.ShowCardForPlayer(targets[0]);
			GameModel.AddHand (targets [0]);
		}
		// Same seed formula as the draw-and-shuffle elsewhere: both deck sizes plus both heroes'
		// current health.
		int seed = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		GameModel.ShuffleDeck (GameModel.CurSide (), seed);
		// Shadow energy is reported only when no card was taken.
		if (targets.Count == 0) {
			GameModel.OnUsedShadowEnergy (parent);
		}
		targets.Clear ();
	} 
}
