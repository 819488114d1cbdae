/*
 * Tests Fates card 53 as an ally: its attack sets an enemy ally on fire, and card 71 cast at it
 * leaves its health full.
 */
using SharpUnit;
using UnityEngine;

public class sf053_Test : TestCase
{
    QuasaRelCard testCard;

    public sf053_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        // This fixture does not put the card in hand; each test adds it straight to the allies
        // instead.
        testCard = new QuasaRelCard(53, CardSet.Fates);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAllyIsAblaze()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard enemyCard = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyCard);
        GameModel.Attack(testCard, enemyCard);
        Assert.True(enemyCard.isOnFire);
    }

    [Test]
    public void TestIgnoreFireDamage()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard flamingArrow = new QuasaRelCard(71, 1);
        flamingArrow.SetTarget(testCard);
        flamingArrow.OnCast();
        Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
    }
}
