/*
 * Unit tests for card 91, run through the shared GameModel. Each test builds a board with heroes
 * and allies, changes it with Damage, Disable, attachments or fire, and then checks either the
 * card's target list or the board after a cast. SetUp puts a new GameModel into the static field
 * before every test.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class se091_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    static int CARD_NUMBER = 91;

    public override void SetUp() {
        // GameModel.model is static and every GameModel call in these tests reads it, so replacing
        // it here stops heroes, allies and deck cards from one test leaking into the next.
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
    public void TestGetTargets() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        // On a board where no card is damaged, the test expects the target list to be empty.
        GameModel.SetHero(hero01);
        QuasaRelCard ally01 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally01);
        QuasaRelCard ally02 = new QuasaRelCard(26, 0);
        GameModel.AddAlly(ally02);

        // Test
        SharpUnit.Assert.AreEqual(0, testCard.GetTargets().Count);

        // Test
        hero01.Damage(2);
        // Only the hero and ally02 have lost health, so the test expects exactly those two as
        // targets, hero first, while the undamaged ally01 is left out.
        ally02.Damage(2);
        List<QuasaRelCard> targets = testCard.GetTargets();
        SharpUnit.Assert.AreEqual(2, targets.Count);
        SharpUnit.Assert.True(targets[0] == hero01);
        SharpUnit.Assert.True(targets[1] == ally02);
    }

    [SharpUnit.Test]
    public void TestUse() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard hero02 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero02);
        QuasaRelCard ally01 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally01);
        // Card 21 starts at 4 health (see the Ice Storm test), so Damage(2) leaves 4 - 2 = 2.
        ally01.Damage(2);
        SharpUnit.Assert.AreEqual(2, ally01.curHealth);
        // Card 92 on side 0 is a friendly attachment and card 67 on side 1 is an enemy one, so the
        // test can check which of the two the cast strips.
        QuasaRelCard friendlyAttachment = new QuasaRelCard(92, 0);
        friendlyAttachment.SetTarget(ally01);
        friendlyAttachment.OnCast();
        QuasaRelCard enemyAttachment = new QuasaRelCard(67, 1);
        enemyAttachment.SetTarget(ally01);
        enemyAttachment.OnCast();
        SharpUnit.Assert.AreEqual(2, ally01.attachedCards.Count);
        SharpUnit.Assert.True(ally01.attachedCards[0] == friendlyAttachment);
        SharpUnit.Assert.True(ally01.attachedCards[1] == enemyAttachment);
        // Fire is set after the attachments so the cast can be checked for clearing every kind of
        // effect.
        ally01.SetOnFire(null);
        SharpUnit.Assert.True(ally01.isOnFire);

        // Test
        testCard.SetTarget(ally01);
        testCard.OnCast();
        // Update(5f) moves the simulation forward so that delayed effects resolve; health goes
        // from 2 back to 4, and only the friendly attachment is left.
        ally01.Update(5f);
        SharpUnit.Assert.AreEqual(4, ally01.curHealth);
        SharpUnit.Assert.AreEqual(1, ally01.attachedCards.Count);
        SharpUnit.Assert.True(ally01.attachedCards[0] == friendlyAttachment);
        SharpUnit.Assert.False(ally01.isOnFire);
    }

    [SharpUnit.Test]
    public void TestWithDisabled() {
        // Setup
        QuasaRelCard hero01 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero01);
        QuasaRelCard ally01 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally01);
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        SharpUnit.Assert.AreEqual(0, testCard.GetTargets().Count);

        // Test
        GameModel.EndTurn();
        // The ally is disabled between two EndTurn calls and has no damage, yet the test expects
        // it to become the only target.
        ally01.Disable(1);
        GameModel.EndTurn();
        List<QuasaRelCard> targets = testCard.GetTargets();
        SharpUnit.Assert.AreEqual(1, targets.Count);
        SharpUnit.Assert.True(targets[0] == ally01);
    }
}
