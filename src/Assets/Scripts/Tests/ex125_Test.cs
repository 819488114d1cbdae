/*
 * Tests the Prophecies card numbered 125, cast once from hand and then cast again while in play.
 * TestAbility expects GetActionReadyCards to highlight nothing before any shadow energy is
 * assigned, and only this card once both heroes have 10. The second Cast should leave the player
 * hero at 9 energy with one card in hand, and the card should still be highlighted after EndTurn.
 * TestUseOnEnemysTurn expects the enemy hero, not the player hero, to pay the 1 energy when side 1
 * is current.
 */
using SharpUnit;
public class ex125_Test : TestCase
{

    private QuasaRelCard testCard;

    public ex125_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(125, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard heroCard = new QuasaRelCard(1, 0);
        GameModel.SetHero(heroCard);
        QuasaRelCard enemyHeroCard = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHeroCard);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));


        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 1));

        GameModel.GetActionReadyCards();

        // No energy has been assigned yet, so nothing should be ready.
        Assert.AreEqual(0, GameModel.gameData.highlightedCards.Count);

        heroCard.shadowEnergy = 10;
        enemyHeroCard.shadowEnergy = 10;

        GameModel.GetActionReadyCards();
        Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);
        
        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));

        GameModel.Cast(testCard);

        // 10 - 1 = 9, so the second Cast costs one shadow energy.
        Assert.AreEqual(9, heroCard.shadowEnergy);
        Assert.AreEqual(1, GameModel.HandCount());

        GameModel.EndTurn();

        GameModel.GetActionReadyCards();

        Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);

        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));

    }

    [Test]
    public void TestUseOnEnemysTurn()
    {
        QuasaRelCard heroCard = new QuasaRelCard(1, 0);
        GameModel.SetHero(heroCard);
        heroCard.shadowEnergy = 10;
        QuasaRelCard enemyHeroCard = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHeroCard);
        enemyHeroCard.shadowEnergy = 10;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));


        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 1));

        // Making side 1 current decides which hero pays for the following Cast.
        GameModel.SetCurSide(1);

        GameModel.Cast(testCard);

        Assert.AreEqual(9, enemyHeroCard.shadowEnergy);
        Assert.AreEqual(10, heroCard.shadowEnergy);
        Assert.AreEqual(1, GameModel.HandCount());

        

    }

}
