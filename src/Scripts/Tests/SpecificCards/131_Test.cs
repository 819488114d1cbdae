/*
 * Tests card 131, which stops the side-1 ally from attacking side-0 allies. TestOnCast shows that
 * the protection also covers an ally added after the cast, and that it ends after the second
 * OnTurnStart made while side 1 is current. TestOnKilled shows that destroying the card ends the
 * protection.
 */
using SharpUnit;

public class CoverOfNight_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 131;

	public CoverOfNight_Test () {}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, this.testCard.cardNumber);
	}
	
	
	[Test]
	public void TestOnCast() {
		var ally0 = new QuasaRelCard(21);
		GameModel.AddAlly (ally0);
		var ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly (ally1);
		Assert.True (testCard.CanCast ());
		
		testCard.OnCast ();
		
		Assert.False (ally0.CanBeAttackedBy (ally1));
		
		// OnTurnStart is called with side 1 current, and side 0 is restored afterwards.
		GameModel.SetCurSide (1);
		
		testCard.OnTurnStart ();
		
		GameModel.SetCurSide (0);
		
		QuasaRelCard ally2 = new QuasaRelCard (22);
		GameModel.AddAlly (ally2);
		
		Assert.False (ally2.CanBeAttackedBy (ally1));
		
		GameModel.SetCurSide (1);
		testCard.OnTurnStart ();
		GameModel.SetCurSide (0);
		
		// After the second side-1 turn start, both the original ally and the later ally can be
		// attacked again.
		Assert.True (ally0.CanBeAttackedBy (ally1));
		Assert.True (ally2.CanBeAttackedBy (ally1));
	}
	
	[Test]
	public void TestOnKilled() {
		var ally0 = new QuasaRelCard(21);
		GameModel.AddAlly (ally0);
		var ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly (ally1);
		
		testCard.OnCast ();
		
		Assert.False (ally0.CanBeAttackedBy (ally1));
		
		testCard.Damage (99);
		// Update after lethal damage lets the card's removal take effect before the check.
		testCard.Update (3.0f);
		
		Assert.True (ally0.CanBeAttackedBy (ally1));
	}
}
