/*
 * Tests the Prophecies card numbered 120 against two side-1 allies, one set to 10 health with
 * another card attached. Only that ally is expected as a target. After the cast and an update, it
 * should have no attachments and 7 health.
 */
using SharpUnit;
public class ex120_Test : TestCase
{
    private QuasaRelCard testCard;
    
	public ex120_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(120, CardSet.Prophecies, 0);		
	}

	public override void TearDown()
	{

	}
    
	[Test]
    public void TestAbility()
    {

        QuasaRelCard target = new QuasaRelCard(29, 1);
        GameModel.AddAlly(target);
        // Setting all three health fields fixes a 10-health start, so 7 means 3 were lost.
        target.curHealth = 10;
        target.maxHealth = 10;
        target.baseHealth = 10;

        QuasaRelCard burden = new QuasaRelCard(118, CardSet.Prophecies, 1);
        target.AttachCard(burden);
        
        QuasaRelCard target2 = new QuasaRelCard(26, 1);
        GameModel.AddAlly(target2);

        Assert.AreEqual(1, testCard.GetTargets().Count);
        Assert.True(testCard.GetTargets().Contains(target));

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(target);
        testCard.OnCast();

        target.Update(2f);

        Assert.AreEqual(0, target.attachedCards.Count);

        Assert.AreEqual(7, target.curHealth);
        
    }
    
}
