/*
 * Tests for card 145 of the Prophecies set, used as the hero's weapon. Casting it must leave the
 * ally count at 1. After EndTurn, the enemy hand must be one card larger than side 0's starting
 * hand. A stealthy side 1 ally must appear among the hero's attack targets, but a side 1 ally must
 * not when defender is among the items.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using SharpUnit;

public class ex145_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex145_Test() : base()
    {
    }

    // Use this for initialization
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(145, CardSet.Prophecies);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(4, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(4, 1);
        GameModel.SetHero(hero2);

        QuasaRelCard testCard2 = new QuasaRelCard(21, 0);
        GameModel.AddDeck(testCard2);
        GameModel.AddAlly(new QuasaRelCard(21, 0));

        GameModel.SetCurSide(0);

        // handCount is read from side 0 before the cast. After EndTurn, EnemyHandCount must be
        // exactly one more than it.
        int handCount = GameModel.HandCount();

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.Update(5);

        Assert.AreEqual(1, GameModel.AlliesCount());

        GameModel.EndTurn();
        
        Assert.AreEqual(handCount + 1, GameModel.EnemyHandCount());
    }

    [Test]
    public void TestIgnoresStealth()
    {
        QuasaRelCard hero = new QuasaRelCard(4, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(4, 1);
        GameModel.SetHero(hero2);

        QuasaRelCard stealthy = new QuasaRelCard(29, 1);
        GameModel.AddAlly(stealthy);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // The weapon is confirmed first, so the target check applies to a hero with testCard
        // equipped.
        Assert.True(GameModel.GetWeapon(hero) == testCard);

        List<QuasaRelCard> targets = GameModel.GetAttackTargets(hero);
        Assert.True(targets.Contains(stealthy));
    }

    [Test]
    public void TestWithValiantDefender()
    {
        // defender is added as an item before the heroes are set. With defender in play,
        // defendable must be missing from the hero's targets, unlike the stealthy ally in the
        // previous test.
        QuasaRelCard defender = new QuasaRelCard(61, 1);
        GameModel.AddItem(defender);

        QuasaRelCard hero = new QuasaRelCard(4, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(4, 1);
        GameModel.SetHero(hero2);

        QuasaRelCard defendable = new QuasaRelCard(21, 1);
        GameModel.AddAlly(defendable);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.True(GameModel.GetWeapon(hero) == testCard);

        List<QuasaRelCard> targets = GameModel.GetAttackTargets(hero);
        Assert.False(targets.Contains(defendable));
    }
}
