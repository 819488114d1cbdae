/*
 * Tests card 79 of the set against an empty board with one card in the deck and two enemy allies.
 * After it is cast, the hero is fully exhausted without attacking directly, each enemy ally has a
 * disable countdown of 1, and the hand has grown by one.
 */
using SharpUnit;

public class ex079_Test : TestCase
{
    QuasaRelCard testCard;

    public ex079_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(79, CardSet.Prophecies, 0);
    }
    public override void TearDown() {}


    [Test]
    public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        int cardsInHand = GameModel.HandCount();

        QuasaRelCard enemy1 = new QuasaRelCard(21, 1);
        QuasaRelCard enemy2 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy1);
        GameModel.AddAlly(enemy2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(10);

        Assert.False(hero.attackedDirectlyThisTurn);
        Assert.True(hero.isFullyExhausted);
        Assert.True(hero.isEffectivelyExhausted());
        Assert.AreEqual(1, enemy1.disabledCountdown);
        Assert.AreEqual(1, enemy2.disabledCountdown);
        // The hand grows by exactly one, which is the single card put in the deck.
        Assert.AreEqual(cardsInHand + 1, GameModel.HandCount());
    }
}
