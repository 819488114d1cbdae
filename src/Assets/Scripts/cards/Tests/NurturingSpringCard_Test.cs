/*
 * Covers Nurturing Spring's +1 health bonus, and its self-destroying ability when it is triggered
 * by the owner and by the opposing side.
 */
using SharpUnit;

public class NurturingSpringCard_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public NurturingSpringCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(102, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestIncreaseHealth()
    {
        QuasaRelCard testHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(testHero);

        QuasaRelCard testAlly = new QuasaRelCard(21, 0);

        int testAllyHealth = testAlly.curHealth;

        GameModel.AddAlly(testAlly);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);                                           //  cast the item

        testAlly.Update(2.0f);

        // The assert follows an Update of the ally and expects exactly one extra health.
        Assert.AreEqual(testAllyHealth + 1, testAlly.curHealth);            //  health now increased

        // Destroying the spring should return the ally to its starting health.
        testCard.Damage(99);                                                //  destroy Nurturing Spring

        testCard.Update(2.0f);
        
        Assert.AreEqual(testAllyHealth, testAlly.curHealth);                //  health bonus gone
    }

    [SharpUnit.Test]
    public void TestActivateByYourOwn()
    {
        QuasaRelCard testHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(testHero);

        // 10 energy covers the cost of 3, so the expected remainder is 10 − 3 = 7.
        testHero.shadowEnergy = 10;         //  so you can have the 3 energy to pay

        GameModel.AddItem(testCard);
        // Cast is called on a card that was already added as an item, and the asserts expect the
        // cost to be paid and the card to be in the graveyard.
        GameModel.Cast(testCard);

        GameModel.Update(10.0f);

        Assert.AreEqual(7, testHero.shadowEnergy);

        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [SharpUnit.Test]
    public void TestActivateByYourEnemy()
    {
        // This hero is built with 1 as its last argument, unlike the spring's 0, and the test name
        // treats it as the enemy who activates the spring after EndTurn.
        QuasaRelCard testHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(testHero);

        testHero.shadowEnergy = 10;         //  so you can have the 3 energy to pay

        GameModel.AddItem(testCard);
        GameModel.EndTurn();

        GameModel.Update(10.0f);

        // Must be true for this non-owner, which matches usableByAnyone set in Init.
        Assert.True(testCard.CanUseAbility());

        GameModel.Cast(testCard);

        GameModel.Update(10.0f);

        Assert.AreEqual(7, testHero.shadowEnergy);

        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
