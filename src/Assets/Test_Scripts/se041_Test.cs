/*
 * Tests card 41, a 2-health ally on side 0, reacting to its own destruction. Killed by an enemy
 * ally, it is expected to deal 2 damage back to that ally. Killed by a spell, it is expected to
 * deal 2 damage to side 1's hero. SetUp uses card 19 as side 1's hero, starting at 28 health, and
 * puts two deck cards on each side.
 */
using UnityEngine;
using SharpUnit;

public class se041_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    static int CARD_NUMBER = 41;
    QuasaRelCard hero;
    QuasaRelCard enemyHero;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(CARD_NUMBER, 0);

        GameModel.AddAlly(testCard);
        this.hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(this.hero);

        this.enemyHero = new QuasaRelCard(19, 1);
        GameModel.SetHero(this.enemyHero);

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 1));
    }

    public override void TearDown()
    {

    }


    [SharpUnit.Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [SharpUnit.Test]
    public void TestOnKilledByAlly()
    {
        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);
        Assert.AreEqual(4, enemy.curHealth);
        // The third argument names the enemy as the damage source. The 20-second Update lets the
        // return damage land, taking the enemy from 4 to 2.
        testCard.Damage(2, 0.0f, enemy);
        GameModel.Update(20.0f);
        Assert.AreEqual(2, enemy.curHealth);
    }

    [SharpUnit.Test]
    public void TestOnKilledByFireBall()
    {
        // Ending the turn makes side 1 the acting side, so its spell can be cast at card 41.
        GameModel.EndTurn();
        QuasaRelCard fireball = new QuasaRelCard(71, 1);
        Assert.AreEqual(28, enemyHero.curHealth);
        Assert.AreEqual(2, testCard.curHealth);
        fireball.SetTarget(testCard);
        fireball.OnCast();
        // The spell's damage shows at once, but the hero only loses its 2 points after both cards
        // are updated.
        Assert.AreEqual(0, testCard.curHealth);
        testCard.Update(2.0f);
        enemyHero.Update(2.0f);
        Assert.AreEqual(enemyHero.maxHealth - 2, enemyHero.curHealth);
    }
}
