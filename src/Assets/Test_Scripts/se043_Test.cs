/*
 * Tests how card 43, a 4-health ally, takes damage. The expected values show each hit reduced by
 * one point: 1 does nothing, 4 removes 3, and 5 removes all 4. Another test puts two
 * damage-over-time effects on the card. It expects health to be 2 below max after both are cast
 * and to stay there through the next EndTurn.
 */
using UnityEngine;
using SharpUnit;

public class se043_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    static int CARD_NUMBER = 43;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard);
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestReceiveDamage()
    {
        Assert.AreEqual(4, testCard.curHealth);
        testCard.Damage(1);
        Assert.AreEqual(4, testCard.curHealth);
        testCard.Damage(4);
        Assert.AreEqual(1, testCard.curHealth);
    }

    [SharpUnit.Test]
    public void TestReceiveALotOfDamage()
    {
        Assert.AreEqual(4, testCard.curHealth);
        testCard.Damage(5);
        Assert.AreEqual(0, testCard.curHealth);
    }

    [SharpUnit.Test]
    public void TestMultipleDOTs()
    {
        // Health is raised to 10 so the damage from both effects stays well short of lethal.
        testCard.maxHealth = 10;
        testCard.curHealth = 10;
        // Ending the turn lets side 1 cast cards 82 and 83 at this side-0 card.
        GameModel.EndTurn();

        QuasaRelCard poison = new QuasaRelCard(82, 1);
        poison.SetTarget(testCard);
        poison.OnCast();
        Assert.True(testCard.isPoisoned);

        QuasaRelCard fire = new QuasaRelCard(83, 1);
        fire.SetTarget(testCard);
        fire.OnCast();
        Assert.True(testCard.isOnFire);

        Assert.AreEqual(testCard.maxHealth - 2, testCard.curHealth);

        GameModel.EndTurn();

        Assert.AreEqual(testCard.maxHealth - 2, testCard.curHealth);
    }
}
