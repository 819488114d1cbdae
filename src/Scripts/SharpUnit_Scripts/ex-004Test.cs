/*
 * Tests for card 4. When cast on an item, both the item and the card end in the graveyard.
 * Cancelling its targeting puts the game back in the action state.
 */
using SharpUnit;

public class ArtfulSquire_Test : TestCase
{
    private QuasaRelCard testCard;

    public ArtfulSquire_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(4, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard item = new QuasaRelCard(63, 1);
        GameModel.AddItem(item);

        GameModel.Cast(testCard);
        testCard.SetTarget(item);
        testCard.OnCast();

        // Update(2.0f) advances time so the pending removal finishes before the graveyard checks
        // run.
        item.Update(2.0f);

        Assert.True(GameModel.GraveyardContains(item));
        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [Test]
    public void TestCancel()
    {
        // A plain PlayerController object is enough to issue CancelTargeting against the static
        // model.
        PlayerController playerController = new PlayerController();

        // An item must already be in play, so that casting from hand enters the target state.
        GameModel.AddItem(new QuasaRelCard(155, 1));

        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);

        Assert.True(GameModel.CurGameState() == GameState.GameStateType.target);

        playerController.CancelTargeting();

        // Update(3) lets the cancellation settle, after which the card still counts as an ally.
        testCard.Update(3);

        Assert.True(GameModel.CurGameState() == GameState.GameStateType.action);
        Assert.True(GameModel.AlliesContains(testCard));
    }

}
