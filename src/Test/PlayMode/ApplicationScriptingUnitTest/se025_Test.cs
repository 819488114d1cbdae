/*
 * Tests card 25's ability to attack on the turn it is cast and its return from the graveyard.
 * Cards are put in hand and cast through GameModel.Cast. The return test kills the card, has the
 * side 0 hero attack the side 1 hero and then checks that the card is back among the allies.
 */
using SharpUnit;

public class se025_Test : TestCase {
	QuasaRelCard testCard;
	public se025_Test() {
	}

	static int CARD_NUMBER = 25;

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
	public void TestSummoned()
	{
		var ally = new QuasaRelCard (21, 1);
		GameModel.AddAlly (ally);

		var testcollum = new QuasaRelCard (21, 0);
		GameModel.AddHand (testcollum);
		GameModel.Cast (testcollum);

		Assert.True (GameModel.AlliesContains (testcollum));
		// A freshly cast card 21 cannot attack yet, which sets up the contrast with the test card
		// below.
		Assert.False (testcollum.CanAttack ());

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		Assert.True (GameModel.AlliesContains (testCard));
		Assert.True (testCard.CanAttack ());
	}

	[Test]
	public void TestReturned()
	{
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		Assert.False (testCard.isEffectivelyExhausted ());
		Assert.True (testCard.CanAttack ());

		testCard.Damage (99);
		testCard.Update (2.0f);
		Assert.AreEqual (0, GameModel.AlliesCount ());
		Assert.AreEqual (1, GameModel.GraveyardCount ());

		var armor = new QuasaRelCard (195, 0); //armor
		GameModel.AddItem (armor);
		var warrior = new QuasaRelCard (1, 0); //warrior hero
		GameModel.SetHero (warrior);
		var human = new QuasaRelCard (1, 1); //human hero
		GameModel.SetHero (human);
		// The card comes back exhausted, unlike right after its cast, when it could attack.
		GameModel.Attack (warrior, human);

		Assert.AreEqual (1, GameModel.AlliesCount ());
		Assert.True(GameModel.AlliesContains(testCard));
		Assert.True (testCard.isEffectivelyExhausted ());

	}
}
