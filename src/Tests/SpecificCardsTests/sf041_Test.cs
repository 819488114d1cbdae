/*
 * Prepares a test of Fates card 54 by building a fresh GameModel and putting the card in hand
 * before each test.
 */
using SharpUnit;

public class sf041_Test : TestCase
{
    QuasaRelCard testCard;

    public sf041_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(54, CardSet.Fates);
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
