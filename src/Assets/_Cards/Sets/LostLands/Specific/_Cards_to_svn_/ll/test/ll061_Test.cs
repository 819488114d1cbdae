public class ll061_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public ll061_Test() { }
    
    public override void SetUp()
    {
        // You can do setup here.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(61, CardSet.Lands);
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
