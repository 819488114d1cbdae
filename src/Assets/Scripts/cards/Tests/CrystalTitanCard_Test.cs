/*
 * Checks that Crystal Titan's hero gains one shadow energy for each enemy ally it kills, across
 * two separate turns. This shows that clearing the kill list at turn boundaries does not stop a
 * later kill from counting.
 */
using SharpUnit;

public class CrystalTitanCard_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public CrystalTitanCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(100, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestUse()
    {
        QuasaRelCard testHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(testHero);

        QuasaRelCard enemyAlly1 = new QuasaRelCard(47, 1);
        QuasaRelCard enemyAlly2 = new QuasaRelCard(47, 1);
        GameModel.AddAlly(enemyAlly1);
        GameModel.AddAlly(enemyAlly2);
        GameModel.AddAlly(testCard);

        GameModel.SetCurSide(0);

        // Taken as a baseline so the asserts measure the gain rather than an absolute value.
        int testHeroEnergy = testHero.shadowEnergy;

        Assert.AreEqual(2, GameModel.EnemyAlliesCount());  

        GameModel.Attack(testCard, enemyAlly1);
        // Update runs on the attacked ally before the graveyard and energy asserts, which expect
        // it to be destroyed.
        enemyAlly1.Update(5.0f);

        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.True(GameModel.GraveyardContains(enemyAlly1));
        Assert.AreEqual(testHeroEnergy + 1, testHero.shadowEnergy);
		
        GameModel.EndTurn();

        // The second kill happens after EndTurn, and the expected total is the baseline plus 2.
        GameModel.Attack(testCard, enemyAlly2);
        enemyAlly2.Update(5.0f);

        Assert.AreEqual(0, GameModel.AlliesCount());
        Assert.True(GameModel.GraveyardContains(enemyAlly2));
        Assert.AreEqual(testHeroEnergy + 2, testHero.shadowEnergy);
    }
}
