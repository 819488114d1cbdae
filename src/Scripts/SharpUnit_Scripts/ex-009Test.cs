/*
 * Checks that card 9, cast from hand through GameModel.Cast, is not effectively exhausted.
 */
using SharpUnit;

public class FleetFootedMessenger_Test : TestCase
{
    private QuasaRelCard testCard;

    public FleetFootedMessenger_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(9, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestAbility()
    {
        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);

        // The card must be able to act on the turn it is cast.
        Assert.False(testCard.isEffectivelyExhausted());
    }
}
