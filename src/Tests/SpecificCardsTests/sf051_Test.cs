/*
 * Prepares a test of Fates card 51: each test starts from a new GameModel with the card already in
 * hand.
 */
using SharpUnit;

public class sf051_Test : TestCase
{
    QuasaRelCard testCard;

    public sf051_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(51, CardSet.Fates);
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
