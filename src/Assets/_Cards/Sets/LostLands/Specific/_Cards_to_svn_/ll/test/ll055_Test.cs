public class ll055_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public ll055_Test() { }
    
    public override void SetUp()
    {
        // You can do setup here.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(55, CardSet.Lands);
	}
	
    public override void TearDown()
    {
        // You can do destruct here.
    }
    
    [SharpUnit.Test]
    public void TestAbility()
    {
        
    }
}
