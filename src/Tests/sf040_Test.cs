/*
 * Tests that casting card 40 of the Fates set and then targeting, in order, a card attached to an
 * enemy ally and that ally sends the attached card to the graveyard and takes the ally from 3
 * health to 1.
 */
using System;
using SharpUnit;
using UnityEngine;

public class sf040_Test : TestCase
{
    private QuasaRelCard testCard;

    public sf040_Test()
        : base()
    {
        // no-op
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(40, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
        // no-op
    }

    [Test]
    public void TestAbilityOrder()
    {
        QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyAlly);
        // Health is fixed at 4, so the attached card's 1 damage leaves a known 3 before the cast.
        enemyAlly.curHealth = 4;

        QuasaRelCard tollgate = new QuasaRelCard(84, CardSet.Fates, 0);
        GameModel.AddHand(tollgate);
        GameModel.Cast(tollgate);
        GameModel.SetTarget(enemyAlly);

        Assert.AreEqual(1, enemyAlly.attachedCards.Count);
        Assert.AreEqual(3, enemyAlly.curHealth);

        GameModel.Cast(testCard);
        GameModel.SetTarget(tollgate);
        GameModel.SetTarget(enemyAlly);

        Assert.True(GameModel.GraveyardContains(tollgate));
        Assert.AreEqual(1, enemyAlly.curHealth);
    }
}
