using UnityEngine;
using SharpUnit;

public class BlessedProtection_Test : TestCase {
	private QuasaRelCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(106, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestReducedDamage()
	{
		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		// Target the attachment to the ally
		testCard.SetTarget(ally);
		testCard.OnCast();
		
		Assert.True( ally.attachedCards.Contains(testCard));
		
		// Do damage to the recruit
		ally.Damage( 3 );
		
		// Let the damage resolve first: 3 dealt and 2 lost means the attachment absorbs 1.
		GameModel.Update(10);
		
		// Damage should be reduced to just 2
		Assert.AreEqual(ally.maxHealth-2, ally.curHealth );
	}
}
