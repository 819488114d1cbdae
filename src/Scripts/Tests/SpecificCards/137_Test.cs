/*
 * Checks that casting card 137 takes shadow energy only from the opposing hero.
 */
using SharpUnit;

public class RadiantSunlight_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 137;

	public RadiantSunlight_Test () {}
	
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
	public void TestEnergy() {
		var hero0 = new QuasaRelCard(1);
		GameModel.SetHero (hero0);
		var hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero (hero1);

		hero0.SetShadowEnergy(9);
		hero1.SetShadowEnergy(10);

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		Assert.AreEqual (9, hero0.shadowEnergy);
		// The caster's hero keeps 9, while the side-1 hero drops from 10 to 8.
		Assert.AreEqual (8, hero1.shadowEnergy);
	}
}
