/*
 * Prepares a test of Fates card 56 by building a fresh GameModel and putting the card in hand
 * before each test.
 */
using SharpUnit;

public class sf056_Test : TestCase
{
    QuasaRelCard testCard;

    public sf056_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(56, CardSet.Fates);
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
