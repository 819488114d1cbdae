/*
 * Prepares a test of Fates card 50, resetting GameModel and adding the card to the hand before
 * each test runs.
 */
using SharpUnit;

public class sf050_Test : TestCase
{
    QuasaRelCard testCard;

    public sf050_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(50, CardSet.Fates);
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
