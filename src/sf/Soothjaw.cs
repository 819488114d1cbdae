/*
 * Defines a Valnotec ally that sends friendly Valnotec allies killed in combat back into their
 * original owner's deck, then draws a card. Three hooks handle the same card in order: OnDamage
 * notes lethal combat damage, OnDestroyed moves it to the shuffle list, and OnEnterGraveyard pulls
 * it out, shuffles it in and draws. Both lists are cleared at turn start and end, so a kill is
 * only handled within its own turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class Soothjaw : SpecificCard {

  private List<QuasaRelCard> alliesKilledInCombat = new List<QuasaRelCard>();
  private List<QuasaRelCard> alliesToShuffleIntoDeck = new List<QuasaRelCard>();
  
	public Soothjaw() {
	}

	public override void Init () {
	  parent.cardName = "Soothjaw";
	  parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
	  parent.attackType = AttackTypeEnum.Claw;
	}

	public override bool CanCast () {
		return CanCastOnlyOneAlly();
	}
	
	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
	  if (damagedCard.cardType != CardTypeEnum.Ally) {
	    return;
	  }
	  if (damagedCard.ownerSide != parent.ownerSide) {
	    return;
	  }
	  if (damagedCard.cardSubType != CardSubTypeEnum.Valnotec) {
	    return;
	  }
	  if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
	    return;
	  }
	  // Damage counts as lethal when it is at least the current health, so 3 damage on a 3-health
	  // ally qualifies.
	  if (di.damage < damagedCard.curHealth) {
	    return;
	  }
	  if (!GameModel.gameData.inCombat) {
	    return;
	  }
	  alliesKilledInCombat.Add(damagedCard);
	}

	public override void OnDestroyed(QuasaRelCard card) {
	  if (card.cardType != CardTypeEnum.Ally) {
	    return;
	  }
	  if (card.ownerSide != parent.ownerSide) {
	    return;
	  }
	  if (card.cardSubType != CardSubTypeEnum.Valnotec) {
	    return;
	  }
	  // Deaths outside combat were never recorded in OnDamage and are ignored here.
	  if (alliesKilledInCombat.Contains(card)) {
	    alliesToShuffleIntoDeck.Add(card);
      alliesKilledInCombat.Remove(card);
	  }
	}

	public override void OnEnterGraveyard(QuasaRelCard check) {
	  if (alliesToShuffleIntoDeck.Contains(check)) {
	    if (GameModel.GraveyardContains(check)) {
	      GameModel.RemoveGraveyard(check, true);
        int curSide = check.ownerSide;
        check.ownerSide = check.originalOwner; // set side to deck to PUT in deck.
        GameModel.AddDeck(check);
        int deckToShuffle = check.originalOwner;
        // ShuffleDeck receives the sum of both deck sizes and both heroes' current health, for
        // example 20 + 18 + 25 + 30 = 93.
        int deckCount = GameModel.DeckCount()
          + GameModel.EnemyDeckCount()
          + GameModel.GetHero().curHealth
          + GameModel.GetEnemyHero().curHealth;
        GameModel.ShuffleDeck(deckToShuffle, deckCount);
        check.ResetCard();
        check.ownerSide = deckToShuffle;
        // curSide is the side the card was on when it died, and that side draws the card.
        GameModel.Draw(curSide);
      }
      alliesToShuffleIntoDeck.Remove(check);
	  }
	}

	public override void OnTurnStart() {
	  alliesKilledInCombat.Clear();
	  alliesToShuffleIntoDeck.Clear();
	}
	
	public override void OnTurnEnd() {
	  alliesKilledInCombat.Clear();
	  alliesToShuffleIntoDeck.Clear();
	}
}
