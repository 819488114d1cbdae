/*
 * Tests card 188 cast from hand by hero card 3. After Cast and a 3-second hero Update, the hero is
 * expected to have lost exactly 1 health.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 188
public class se188_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 188;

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
	public void TestOnSummon()
	{
		QuasaRelCard hero = new QuasaRelCard(3,0);
		GameModel.SetHero(hero);    

		GameModel.AddHand (this.testCard);
		GameModel.Cast (this.testCard);
		hero.Update (3.0f);
		Assert.AreEqual (hero.maxHealth - 1, hero.curHealth);
	}
}
