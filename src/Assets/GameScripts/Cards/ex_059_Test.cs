/*
 * Tests card 59 of the Prophecies set by casting it at two fresh side 1 allies in turn, expecting
 * each to end with curHealth 1. The same card object is added to hand and cast again, so the
 * second pass also checks that it can be reused.
 */
using UnityEngine;
using SharpUnit;

public class ex059_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(59, CardSet.Prophecies);
	}

	public override void TearDown() {}


	[Test]
	public void TestAbility()
    {
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally); 

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();

        Assert.AreEqual(1, ally.curHealth);

        ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();

        Assert.AreEqual(1, ally.curHealth);
    }
}
