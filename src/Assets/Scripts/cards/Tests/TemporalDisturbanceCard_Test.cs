/*
 * Checks that Temporal Disturbance discards nothing while the relevant hero has 0 energy, and
 * exactly one deck card per turn end once energy is 3, for both sides. SetCurSide is called after
 * each EndTurn to fix which side the following asserts read.
 */
using SharpUnit;

public class TemporalDisturbanceCard_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public TemporalDisturbanceCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(99, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestUse()
    {
        QuasaRelCard testHero = new QuasaRelCard(8, 0);
        QuasaRelCard testHeroEnemy = new QuasaRelCard(5, 1);
        GameModel.SetHero(testHero);
        GameModel.SetHero(testHeroEnemy);

        QuasaRelCard card1 = new QuasaRelCard(22, 0);
        QuasaRelCard card2 = new QuasaRelCard(22, 0);
        QuasaRelCard card3 = new QuasaRelCard(22, 0);
        QuasaRelCard card4 = new QuasaRelCard(22, 0);
        // Each deck gets four cards, so a discard always has a card to take.
        GameModel.AddDeck(card1);
        GameModel.AddDeck(card2);
        GameModel.AddDeck(card3);
        GameModel.AddDeck(card4);

        QuasaRelCard enemyCard1 = new QuasaRelCard(47, 1);
        QuasaRelCard enemyCard2 = new QuasaRelCard(47, 1);
        QuasaRelCard enemyCard3 = new QuasaRelCard(47, 1);
        QuasaRelCard enemyCard4 = new QuasaRelCard(47, 1);
        GameModel.AddDeck(enemyCard1);
        GameModel.AddDeck(enemyCard2);
        GameModel.AddDeck(enemyCard3);
        GameModel.AddDeck(enemyCard4);

        GameModel.SetCurSide(0);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // Energy is zeroed after casting so the first turn end has nothing to trigger a discard.
        testHero.SetShadowEnergy(0);

        GameModel.EndTurn();    //  ending red turn

        GameModel.SetCurSide(0);

        Assert.AreEqual(0, testHero.shadowEnergy);
        // No discard has happened yet because the energy check failed.
        Assert.AreEqual(0, GameModel.GraveyardCount());

        GameModel.SetCurSide(1);    //  blue turn

        testHeroEnemy.SetShadowEnergy(0);
        Assert.AreEqual(1, GameModel.HandCount());
        GameModel.EndTurn();    //  Blue ending, no discarding
        GameModel.SetCurSide(1);

        Assert.AreEqual(0, testHeroEnemy.shadowEnergy);
        Assert.AreEqual(0, GameModel.GraveyardCount());

        GameModel.SetCurSide(0);    //  red turn

        testHero.shadowEnergy = 3;
        Assert.AreEqual(1, GameModel.HandCount());
        GameModel.EndTurn();        //  Red ending, discarding from deck
        GameModel.SetCurSide(0);

        Assert.AreEqual(3, testHero.shadowEnergy);
        Assert.AreEqual(1, GameModel.GraveyardCount());
        // The asserts expect card3, not the last card added, to be the one discarded.
        Assert.True(GameModel.GraveyardContains(card3));

        GameModel.SetCurSide(1);    //  blue turn

        testHeroEnemy.shadowEnergy = 3;
        // Hand size is checked before each EndTurn, and it has grown from 1 to 2 across the turn
        // changes.
        Assert.AreEqual(2, GameModel.HandCount());
        GameModel.EndTurn();        //  Blue ending, discarding from deck
        GameModel.SetCurSide(1);

        Assert.AreEqual(3, testHeroEnemy.shadowEnergy);
        // The expected count is still 1 even though card3 was already discarded, with side 1 made
        // current just before.
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(enemyCard2));
    }
}
