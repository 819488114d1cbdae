/*
 * Prepares a test of Fates card 60: each test starts from a new GameModel with the card already in
 * hand.
 */
using SharpUnit;

public class sf060_Test : TestCase
{
    QuasaRelCard testCard;

    public sf060_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(60, CardSet.Fates);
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
