/*
 * Tests the Prophecies card numbered 127 once it is in the item row. TestAbility expects a
 * castCost of 1 to cost 1 and a castCost of 5 to cost 6. TestScourgeColossus expects a card with
 * castCost 6 to be unplayable with six resources. With seven it should be highlighted, and casting
 * it should spend all 7 available mana.
 */
using SharpUnit;
public class ex127_Test : TestCase
{

    private QuasaRelCard testCard;

    public ex127_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(127, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.True(GameModel.ItemsContains(testCard));

        QuasaRelCard cheapUnit = new QuasaRelCard(21, 0);
        cheapUnit.castCost = 1;

        GameModel.AddHand(cheapUnit);

        Assert.AreEqual(1, GameModel.GetSummoningCost(cheapUnit));

        // The same card at castCost 5 is expected to cost one more than printed.
        cheapUnit.castCost = 5;

        Assert.AreEqual(6, GameModel.GetSummoningCost(cheapUnit));

 


    }

    [Test]
    public void TestScourgeColossus()
    {
        QuasaRelCard scourge = new QuasaRelCard(30, CardSet.Prophecies, 0);
        GameModel.AddHand(scourge);

        Assert.AreEqual(6, scourge.castCost);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));

        // Six resources against a cost of 6 + 1 = 7 is one short, so the card must not be
        // highlighted.
        GameModel.GameStateActivate(GameState.GameStateType.action);

        GameModel.GetActionReadyCards();
        Assert.False(GameModel.gameData.highlightedCards.Contains(scourge));

        GameModel.AddResource(new QuasaRelCard(21, 0));

        GameModel.GameStateActivate(GameState.GameStateType.action);

        GameModel.GetActionReadyCards();
        // With the seventh resource the cost is met exactly, which leaves 0 mana after the cast.
        Assert.True(GameModel.gameData.highlightedCards.Contains(scourge));

        Assert.AreEqual(7, GameModel.availableMana);

        GameModel.Cast(scourge);

        Assert.AreEqual(0, GameModel.availableMana);
    }
 
}
