/*
 * Tests card 42 of the Fates set, which has attack 2 and health 5 once cast. Destroying the
 * player's item by casting another card at it raises attack to 4. Losing the item because a hero
 * attack uses up its durability leaves attack and health unchanged.
 */
using SharpUnit;
using UnityEngine;

public class sf042_Test : TestCase
{
    private QuasaRelCard testCard;

    public sf042_Test()
        : base()
    {
        // no-op
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(42, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
        // no-op
    }

    [Test]
    public void TestAbility()
    {
        GameModel.Cast(testCard);

        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(5, testCard.curHealth);

        QuasaRelCard shockWave = new QuasaRelCard(159, 0);
        GameModel.AddHand(shockWave);
        QuasaRelCard harnessTheWind = new QuasaRelCard(200, 0);
        GameModel.AddItem(harnessTheWind);

        GameModel.Cast(shockWave);
        // SetTarget followed by OnCast is called directly so the cast resolves inside this test
        // before the asserts.
        shockWave.SetTarget(harnessTheWind);
        shockWave.OnCast();

        Assert.True(GameModel.GraveyardContains(harnessTheWind));

        Assert.AreEqual(4, testCard.attack);
        Assert.AreEqual(5, testCard.curHealth);
    }

    [Test]
    public void TestNotTriggered()
    {
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);
        QuasaRelCard hero1 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero1);

        GameModel.Cast(testCard);

        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(5, testCard.curHealth);

        QuasaRelCard ht = new QuasaRelCard(200, 0);
        GameModel.AddItem(ht);
        // Durability 1 lets the single hero attack below use up the item, so it reaches the
        // graveyard without being targeted by any card.
        ht.durability = 1;

        GameModel.Attack(hero0, hero1);

        Assert.True(GameModel.GraveyardContains(ht));

        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(5, testCard.curHealth);
    }
}
