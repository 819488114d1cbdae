/*
 * Tests card 46 of the Fates set, with both heroes set in SetUp. Using its ability on an enemy
 * ally left at 1 health sends that ally to the graveyard. A banish cast by the other side at the
 * card puts it in the player's deck.
 */
using SharpUnit;
using UnityEngine;

public class sf046_Test : TestCase
{
    private QuasaRelCard testCard;

    public sf046_Test()
        : base()
    {
        // no-op
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(46, CardSet.Fates, 0);
        GameModel.AddHand(testCard);

        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));
    }

    public override void TearDown()
    {
        // no-op
    }
    
    [Test]
    public void TestWithLowHealthAlly()
    {
        QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyAlly);
        // Damaging by curHealth minus 1 leaves exactly 1 health whatever the start; for example, 5
        // minus 4 damage gives 1.
        enemyAlly.Damage(enemyAlly.curHealth - 1);

        enemyAlly.Update(5);

        Assert.AreEqual(1, enemyAlly.curHealth);

        GameModel.Cast(testCard);

        testCard.MakeReadied();

        GameModel.Cast(testCard);
        testCard.SetTarget(enemyAlly);
        testCard.OnUseAbility();

        enemyAlly.Update(5);

        Assert.True(GameModel.GraveyardContains(enemyAlly));
    }

    [Test]
    public void TestWithBanish()
    {
        GameModel.Cast(testCard);

        QuasaRelCard banish = new QuasaRelCard(64, CardSet.Prophecies, 1);
        GameModel.AddHand(banish);
        GameModel.EndTurn();

        GameModel.Cast(banish);
        banish.SetTarget(testCard);
        banish.OnCast();

        Assert.True(GameModel.DeckContains(testCard));
    }
    
}
