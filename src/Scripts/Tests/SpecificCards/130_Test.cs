/*
 * Checks that card 129 shuffles the whole graveyard back into the deck. SetUp places heroes for
 * side 0 and side 1 before each test.
 */
using SharpUnit;

public class EternalRenewal_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 130;

	public EternalRenewal_Test () {}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard(CARD_NUMBER);
		
		GameModel.SetHero(new QuasaRelCard(1, 0));
		GameModel.SetHero(new QuasaRelCard(1, 1));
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
		var one = new QuasaRelCard(21);
		var two = new QuasaRelCard(23);
		GameModel.AddGraveyard(one);
		GameModel.AddGraveyard(two);
		GameModel.AddDeck(new QuasaRelCard(22));
		
		testCard.OnCast();
		
		Assert.AreEqual(0, GameModel.GraveyardCount());
		// The one card already in the deck plus the two from the graveyard gives 3. Both graveyard
		// cards are checked by reference.
		Assert.AreEqual(3, GameModel.DeckCount());
		Assert.True(GameModel.DeckContains(one));
		Assert.True(GameModel.DeckContains(two));
	}
}
