/*
 * Summoning this card discards the top card of both decks into the graveyard. Any player whose
 * deck is already empty has their hero take 1 EmptyDeck damage instead.
 */
using UnityEngine;
using GameDataEditor;

public class HarbingerOfTheLost : SpecificCard
{
	
	public HarbingerOfTheLost(){
	}

	public override void Init()
	{
		parent.cardName = "Harbinger of the Lost";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 3;
	}

	/// <summary>
	/// Only this card's own summon triggers the effect. Cards flagged with no abilities, or with
	/// passives blocked, skip it.
	/// </summary>
	public override void OnSummoned(QuasaRelCard card){
		if (card != parent)
			return;
		if (card.hasNoAbilities)
			return;
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return;

		card.UpdateHealth ();
		if (GameModel.DeckCount () > 0) {
			// The top of the deck is the last index, so the card at DeckCount() - 1 is the one
			// moved. It is taken out of the deck before it goes to the graveyard, and then the
			// discard hook fires for its owner.
			QuasaRelCard deckCard = GameModel.GetDeck (GameModel.DeckCount () - 1);
			GameModel.RemoveDeck (deckCard);
			GameModel.AddGraveyard (deckCard);
			GameModel.OnDiscardFromDeck (deckCard.ownerSide, deckCard);
		} else {
			QuasaRelCard hero = GameModel.GetHero ();
			if(hero!=null)
				hero.Damage (1, 0, null, false, true, AttackTypeEnum.EmptyDeck);
		}

		if (GameModel.EnemyDeckCount () > 0) {
			QuasaRelCard deckCard = GameModel.GetEnemyDeck (GameModel.EnemyDeckCount () - 1);
			GameModel.RemoveDeck (deckCard);
			GameModel.AddGraveyard (deckCard);
			GameModel.OnDiscardFromDeck (deckCard.ownerSide, deckCard);
		} else {
			// The null check means a missing hero just skips the penalty.
			QuasaRelCard hero = GameModel.GetEnemyHero ();
			if(hero!=null)
				hero.Damage (1, 0, null, false, true, AttackTypeEnum.EmptyDeck);
		}
	}
}
