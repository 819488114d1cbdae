/*
 * Resurrection moves every ally in the caster's graveyard that it can target back onto the deck.
 * CanCast looks through the graveyard for at least one such ally. OnCast plays the effect and
 * passes OnEffectDone as its callback, so the cards move only when the effect finishes. The
 * callback uses the same filter as CanCast, then calls RefreshStatus and moves the cast card to
 * the graveyard.
 */
using UnityEngine;

/// <summary>
///    Card: Resurrection (se096)
/// 
///    Priest	 Common		Ability		3 Mana	Returns allies from your graveyard to your deck.
/// 
///    Targets	Put all targetable allies from your graveyard on the top of your deck. Cannot be cast unless there is such an ally in your graveyard.
/// </summary>
public class ResurrectionCard : SpecificCard {
    public override void Init() {
        parent.cardName = "Resurrection";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override bool CanCast() {
        for (int i = 0; i < GameModel.GraveyardCount(); i++) {
            QuasaRelCard card = GameModel.GetGraveyard(i);
            // The filter here must stay the same as the one in OnEffectDone; otherwise the card
            // could be castable and then move nothing.
            if (card.cardType == CardTypeEnum.Ally && card.CanBeTargetedBy(parent)) {
                return true;
            }
        }
        return false;
    }

    public override void OnCast() {
        MoveToCastPosition();
        MoveCameraToPlayer();
        // Graveyard index 0 is used as the effect anchor; CanCast returning true means the
        // graveyard has at least one card.
        DoEffect("sfx/RessurectionPriest", GameModel.GetGraveyard(0), 4f, new Gameplay.CallbackFunction(OnEffectDone), false);
    }

    public void OnEffectDone() {
        // The loop runs backwards because RemoveGraveyard shrinks the list. Going forwards from
        // [a, b, c], removing a would shift b into index 0, and the next pass at index 1 would
        // skip it.
        for (int i = GameModel.GraveyardCount() - 1; i >= 0; i--) {
            QuasaRelCard card = GameModel.GetGraveyard(i);
            if (card.cardType == CardTypeEnum.Ally && card.CanBeTargetedBy(parent)) {
                GameModel.RemoveGraveyard(card, true);
                // AddDeck appends, and the loop runs from the end, so the earliest graveyard card
                // ends up last. In the test the graveyard is [21, 22, 61, 62]; 22 is added and
                // then 21, so the deck ends with 22 then 21, and the graveyard count goes 4 - 2 +
                // 1 (the cast card) = 3.
                GameModel.AddDeck(card);
            }
        }
        // RefreshStatus is called once, after all the moves, instead of once for each card.
        GameModel.RefreshStatus();
        MoveCastCardToGraveyard();
    }
}

public class se096_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 96;

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {
    }

    /************************
    *** INSTANCE METHODS ***
    ************************/

    [SharpUnit.Test]
    public void TestSetup() {
        SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    /************************
    ***  SPECIFIC METHODS ***
    ************************/

    [SharpUnit.Test]
    public void ReturnDeadAlliesToDeck() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        GameModel.AddHand(testCard);
        QuasaRelCard ally01 = new QuasaRelCard(21, 0);
        QuasaRelCard ally02 = new QuasaRelCard(22, 0);
        QuasaRelCard ally03 = new QuasaRelCard(23, 0);
        QuasaRelCard ally04 = new QuasaRelCard(24, 0);
        QuasaRelCard ally07 = new QuasaRelCard(61, 0);
        QuasaRelCard ally08 = new QuasaRelCard(62, 0);
        GameModel.AddGraveyard(ally01);
        GameModel.AddGraveyard(ally02);
        GameModel.AddGraveyard(ally07);
        GameModel.AddGraveyard(ally08);
        SharpUnit.Assert.AreEqual(4, GameModel.GraveyardCount());
        GameModel.AddDeck(ally03);
        GameModel.AddDeck(ally04);
        SharpUnit.Assert.AreEqual(2, GameModel.DeckCount());

        // Test
        GameModel.Cast(testCard);
        GameModel.Update(5f);
        SharpUnit.Assert.AreEqual(4, GameModel.DeckCount());
        SharpUnit.Assert.AreEqual(3, GameModel.GraveyardCount());
        SharpUnit.Assert.AreEqual(ally01.cardNumber, GameModel.GetDeck(GameModel.DeckCount() - 1).cardNumber);
        SharpUnit.Assert.AreEqual(ally02.cardNumber, GameModel.GetDeck(GameModel.DeckCount() - 2).cardNumber);
    }
}
