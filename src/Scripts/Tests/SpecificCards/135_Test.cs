/*
 * Checks that card 135 heals every ally but not the hero, and that it draws one card from the
 * deck.
 */
using SharpUnit;

public class CampfireStories_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 135;

	public CampfireStories_Test () {}
	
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
	public void TestCast() {
		var hero0 = new QuasaRelCard(1);
		GameModel.SetHero (hero0);

		var a0 = new QuasaRelCard (26);
		var a1 = new QuasaRelCard (26);
		var a2 = new QuasaRelCard (21);
		GameModel.AddAlly (a0);
		GameModel.AddAlly (a1);
		GameModel.AddAlly (a2);

		hero0.Damage (2);
		a0.Damage (1);
		a1.Damage (2);
		a2.Damage (3);

		Assert.AreEqual (28, hero0.curHealth);
		Assert.AreEqual (2, a0.curHealth);
		Assert.AreEqual (1, a1.curHealth);
		Assert.AreEqual (1, a2.curHealth);

		var extra = new QuasaRelCard (26);
		GameModel.AddDeck (extra);

		Assert.AreEqual (0, GameModel.HandCount ());

		testCard.OnCast ();

		// The hero stays at 28. Allies go 2→3 (capped at card 26's maximum of 3), 1→3, and 1→3
		// (card 21 can hold more), so each ally heals by at most 2.
		Assert.AreEqual (28, hero0.curHealth);
		Assert.AreEqual (3, a0.curHealth);
		Assert.AreEqual (3, a1.curHealth);
		Assert.AreEqual (3, a2.curHealth);
		Assert.AreEqual (1, GameModel.HandCount ());
	}
}
