/*
 * Aramia is a hero whose ability, for 4, takes an item card costing 3 or less that can be cast out
 * of its owner's deck and casts it, then reshuffles that deck. StartTargeting moves the qualifying
 * items to the end of the deck, highlights them and opens the deck list for picking. OnUseAbility
 * then closes the list, pulls the chosen card out of the deck and casts it. It shuffles the
 * current side's deck with a seed built from both deck sizes and both heroes' health.
 * GameModel.OnUsedShadowEnergy is called only when no target was chosen.
 */
using System.Collections.Generic;

public class AramiaScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public AramiaScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Aramia";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = (UsableBy.Human | UsableBy.Neutral);
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 26;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 4;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CanBeCanceled () {
		return false;
	}
	
	public override bool CanUseAbility() {
		// With an empty deck there is nothing to search, so the ability is unavailable.
		if (GameModel.DeckCount() == 0) {
			return false;
		}
		return true;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		List<QuasaRelCard> targets = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.DeckCount(); i++) {
			QuasaRelCard check = GameModel.GetDeck(i);
			if (IsValidAbilityTarget(check)) {
				targets.Add(check);
			}
		}
		return targets;
	}
	
	private static bool IsValidAbilityTarget(QuasaRelCard check) {
		// The check requires CanCast() to return true, so items that cannot be cast right now are
		// skipped.
		bool forDeck = true;
		return check.cardType == CardTypeEnum.Item && check.castCost <= 3 && check.CanCast() == forDeck;
	}
	
	public override void StartTargeting () {
		ClearTargets();
		GameModel.UnhighlightCards();
		GameModel.SetGameState(GameState.GameStateType.target);
		List<QuasaRelCard> items = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.DeckCount(); i++) {
			QuasaRelCard check = GameModel.GetDeck(i);
			// Qualifying items are taken out and re-added below, so they end up grouped at the end
			// of the deck.
			if (IsValidAbilityTarget(check)) {
				items.Add(check);
				GameModel.RemoveDeck(check);
				// Removing the card shifts the later cards down by one, so the index steps back;
				// without this the card after each match would be skipped.
				i--;
			}
		}
		for (int i = 0; i < items.Count; i++) {
			GameModel.AddDeck(items[i]);
		}
		GameModel.gameData.highlightedCards = GetAbilityTargets();
		DeckListDisplay.abilityCard = parent;
		DeckListDisplay.ShowDeck(parent.ownerSide);
	}

	public override void OnUseAbility() {
		DeckListDisplay.CloseDeck();
		if (targets.Count > 0) {
			GameModel.RemoveDeck(targets[0]);
			targets[0].OnCast();
			GameModel.OnCardCast(targets[0]);
		}
		// For example, decks of 10 and 12 and heroes at 20 and 18 health give a seed of 60.
		int random = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		GameModel.ShuffleDeck(GameModel.CurSide(), random);
		
		if (targets.Count == 0) {
			GameModel.OnUsedShadowEnergy(parent);
		}
	}
}
