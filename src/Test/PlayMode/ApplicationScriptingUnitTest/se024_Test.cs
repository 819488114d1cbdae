/*
 * Tests card 24's summon effect, which pulls one item card out of the graveyard into the hand. The
 * graveyard and hand are filled directly with AddGraveyard. The counts before and after each
 * AddAlly show whether a card moved.
 */
using SharpUnit;

public class se024_Test : TestCase {
	QuasaRelCard testCard;
	public se024_Test() {
	}

	static int CARD_NUMBER = 24;

	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() 
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestMoveDiscardCardToHand()
	{

		Assert.AreEqual (0, GameModel.GraveyardCount ());
		Assert.AreEqual (0, GameModel.HandCount ());

		var g1 = new QuasaRelCard (23, 0); //sandra
		GameModel.AddGraveyard (g1);
		Assert.AreEqual (1, GameModel.GraveyardCount ());
		//add ally and see graveyard is unchanged
		var ally = new QuasaRelCard (24, 0);
		// Only a card 23 sits in the graveyard, and this summon must move nothing.
		GameModel.AddAlly (ally);
		Assert.AreEqual (1, GameModel.GraveyardCount ());
		Assert.AreEqual (0, GameModel.HandCount ());

		var armor = new QuasaRelCard (181, 0); //armor
		var goblin = new QuasaRelCard (21, 0);
		g1 = new QuasaRelCard (23, 0); //sandra
		GameModel.AddGraveyard (goblin);
		GameModel.AddGraveyard (armor);
		GameModel.AddGraveyard (g1);
		Assert.AreEqual (4, GameModel.GraveyardCount ());
		Assert.AreEqual (0, GameModel.HandCount ());

		//return item to hand
		var testCard = new QuasaRelCard (24, 0); //lily
		// Exactly one card moves, the armor: the graveyard goes from 4 to 3 and the hand from 0 to
		// 1.
		GameModel.AddAlly (testCard);

		Assert.AreEqual (3, GameModel.GraveyardCount ());
		Assert.AreEqual (1, GameModel.HandCount ());
		Assert.AreEqual (false, GameModel.GraveyardContains (armor));
		Assert.AreEqual (true, GameModel.HandContains (armor));	
	}
}
