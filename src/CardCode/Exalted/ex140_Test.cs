/*
 * Tests for card 140 of the Prophecies set. Over one full round the hero loses 1 health. The
 * second Cast costs the hero 2 health and leaves two cards in hand. Using a hero or an aldmor item
 * with shadow energy adds 2 cards to the enemy hand for each use. The card also still counts as
 * action-ready when the hero has only 1 shadow energy.
 */
using UnityEngine;
using System;
using SharpUnit;

public class ex140_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex140_Test() : base()
    {
    }

    // Use this for initialization
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(140, CardSet.Prophecies);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestHeroTakeDamageEveryTurn()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);

        int startHealth = hero.curHealth;

        // The deck gets a card before the turns change, so any draw at a turn change has a card to
        // take.
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // Two EndTurn calls make one full round, and the assert expects exactly 1 health lost.
        GameModel.EndTurn();
        GameModel.EndTurn();

        Assert.AreEqual(startHealth - 1, hero.curHealth);
    }

    [Test]
    public void TestUseAbility()
    {
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);

        int startHealth = hero.curHealth;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // The second Cast must take 2 health from the hero and leave 2 of the three deck cards in
        // hand.
        GameModel.Cast(testCard);

        Assert.AreEqual(startHealth - 2, hero.curHealth);
        Assert.AreEqual(2, GameModel.HandCount());
    }

    [Test]
    public void TestDrawOnUsedShadowEnergy()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        // Both heroes get 10 shadow energy so that casting them has energy to spend.
        hero.shadowEnergy = 10;

        QuasaRelCard hero2 = new QuasaRelCard(5, 1);
        GameModel.SetHero(hero2);
        hero2.shadowEnergy = 10;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        // Using side 0's hero leaves HandCount at 0. After EndTurn, using hero2 must leave
        // EnemyHandCount at 2.
        GameModel.Cast(hero);

        Assert.AreEqual(0, GameModel.HandCount());
        GameModel.EndTurn();

        GameModel.Cast(hero2);

        Assert.AreEqual(2, GameModel.EnemyHandCount());
    }

    [Test]
    public void TestDrawOnUsedShadowEnergyAldmorConduit()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 10;

        QuasaRelCard aldmor = new QuasaRelCard(125, CardSet.Prophecies);
        GameModel.AddItem(aldmor);

        QuasaRelCard hero2 = new QuasaRelCard(5, 1);
        GameModel.SetHero(hero2);
        hero2.shadowEnergy = 10;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        GameModel.Cast(hero);

        Assert.AreEqual(0, GameModel.HandCount());
        GameModel.EndTurn();

        // aldmor gives the same result as using the hero directly, with an enemy hand of 2.
        // aldmor2, built with third argument 1, raises it to 4, which is 2 cards per use.
        GameModel.Cast(aldmor);

        Assert.AreEqual(2, GameModel.EnemyHandCount());

        QuasaRelCard aldmor2 = new QuasaRelCard(125, CardSet.Prophecies, 1);
        GameModel.AddItem(aldmor2);

        GameModel.Cast(aldmor2);

        Assert.AreEqual(4, GameModel.EnemyHandCount());
    }

    [Test]
    public void TestCantUseAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        // With only 1 shadow energy, testCard must still be among the highlighted cards.
        hero.shadowEnergy = 1;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        // The assert reads gameData.highlightedCards after GetActionReadyCards runs, so the action
        // state is activated first.
        GameModel.GameStateActivate(GameState.GameStateType.action);
        GameModel.GetActionReadyCards();

        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));
    }
}
