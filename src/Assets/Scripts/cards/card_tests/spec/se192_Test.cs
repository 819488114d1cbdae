/*
 * Tests card 192: the side-0 hero's shadow energy is set to 10, the card is added as an item and
 * OnCast is called directly. The hero is then expected to have 9.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 192
public class se192_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 192;

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, this.testCard.cardNumber);
	}

	[Test]
	public void OurHeroLoseSE()
	{
		QuasaRelCard hero = new QuasaRelCard(2, 0);
		GameModel.SetHero(hero);    

		// The value is set through SetShadowEnergy and read back before the card acts, so the drop
		// to 9 is measured from a known 10.
		GameModel.GetHero().SetShadowEnergy(10);
		Assert.AreEqual(10, GameModel.GetHero().shadowEnergy );
		GameModel.AddItem (this.testCard);
		this.testCard.OnCast();

		Assert.AreEqual(9, GameModel.GetHero().shadowEnergy);
	}
}
