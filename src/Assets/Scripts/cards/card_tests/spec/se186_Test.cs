/*
 * Tests card 186 as an item added while side 1 is current, followed by an attack from a side-1
 * ally (card 26) on the side-0 hero.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 186
public class se186_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 186;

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
	public void TestOnCast()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);    

		QuasaRelCard enemyAlly = new QuasaRelCard(26, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.SetCurSide(1);
		GameModel.AddItem(this.testCard);
		// The hero is expected to end at 28 health. The attacking ally is expected to lose
		// testCard.attack plus one more point.
		GameModel.Attack(enemyAlly, hero);
		Assert.AreEqual(28, hero.curHealth);
		Assert.AreEqual(enemyAlly.maxHealth - this.testCard.attack - 1, enemyAlly.curHealth);
	}
}
