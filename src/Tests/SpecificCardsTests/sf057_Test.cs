/*
 * Prepares a test of Fates card 57, resetting GameModel and adding the card to the hand before
 * each test runs.
 */
using SharpUnit;

public class sf057_Test : TestCase
{
    QuasaRelCard testCard;

    public sf057_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(57, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        
    }
}
