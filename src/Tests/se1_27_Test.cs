/*
 * Tests the card numbered 127 by casting it while seven resources are in play. The resource count
 * must still be 7 afterward.
 */
using SharpUnit;

public class FeedbackCard_Test : TestCase
{
    private QuasaRelCard testCard;
    public FeedbackCard_Test() : base() {}

    private static int CARD_NUMBER = 127;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }
    
    public override void TearDown() {}
    
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }
    
    [Test]
	public void TestOnCard ()
	{
		GameModel.AddHand (testCard);
		// Seven card-21 resources are added after testCard goes to hand, so OnCast runs with
		// exactly 7 resources present.
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
        Assert.AreEqual(7, GameModel.ResourcesCount());
        
		testCard.OnCast ();
        Assert.AreEqual(7, GameModel.ResourcesCount());
    }
}
