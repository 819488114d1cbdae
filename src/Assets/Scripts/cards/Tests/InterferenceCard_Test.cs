/*
 * Exercises Interference: casting lifts the hero's energy from 1 to the enemy's 4, and the enemy
 * hero then cannot use its ability. After further turns the enemy hero can use it again, and the
 * card is in the graveyard.
 */
using SharpUnit;

public class InterferenceCard_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public InterferenceCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(98, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestUse()
    {
        QuasaRelCard testHero = new QuasaRelCard(7, 0);
        QuasaRelCard testHeroEnemy = new QuasaRelCard(5, 1);
        GameModel.SetHero(testHero);
        GameModel.SetHero(testHeroEnemy);

        QuasaRelCard testAlly = new QuasaRelCard(22, 0);
        GameModel.AddAlly(testAlly);

        testHero.shadowEnergy = 1;          //  Make energy different for testing
        testHeroEnemy.shadowEnergy = 4;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.AreEqual(4, testHero.shadowEnergy);

        GameModel.EndTurn();

        // Expected to grow from 4 to 5 across the turn change; this is the enemy hero's own value,
        // not the one Interference changed.
        Assert.AreEqual(5, testHeroEnemy.shadowEnergy);

        Assert.False(testHeroEnemy.CanUseAbility());

        GameModel.EndTurn();

        GameModel.EndTurn();
	
        // Two more EndTurn calls bring energy only to 6, one above the previous assert.
        Assert.AreEqual(6, testHeroEnemy.shadowEnergy);
        Assert.True(testHeroEnemy.CanUseAbility());

        Assert.True(GameModel.GraveyardContains(testCard));
    }
}
