/*
 * Checks that each time card 35 enters play as an ally, it takes 1 shadow energy from the enemy
 * hero and adds 1 to both current and max health of its own hero. Two copies are played in a row,
 * so the effect repeats: energy goes 10 to 9 to 8, and health goes 30 to 31 to 32.
 */
using UnityEngine;
using SharpUnit;

public class se035_Test : TestCase
{
	private const int CARD_NUMBER = 35;

	private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(CARD_NUMBER);
	}

	public override void TearDown()
	{
		// Code to execute after the EACH test (i.e. cleanup code)
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOpponentLossShadowEnergy()
	{
		// Both heroes are set before the ally enters, so its entry effect has both to act on.
		QuasaRelCard hero = new QuasaRelCard(2);
		QuasaRelCard enemyHero = new QuasaRelCard(3, 1);

		GameModel.SetHero(hero);
		GameModel.SetHero(enemyHero);

		GameModel.GetEnemyHero().SetShadowEnergy(10);

		Assert.AreEqual(10, GameModel.GetEnemyHero().shadowEnergy);
		Assert.AreEqual(28, GameModel.GetEnemyHero().curHealth);
		Assert.AreEqual(28, GameModel.GetEnemyHero().maxHealth);

		Assert.AreEqual(30, GameModel.GetHero().curHealth);
		Assert.AreEqual(30, GameModel.GetHero().maxHealth);

		GameModel.AddAlly(testCard);

		Assert.AreEqual(9, GameModel.GetEnemyHero().shadowEnergy);
		Assert.AreEqual(31, GameModel.GetHero().curHealth);
		Assert.AreEqual(31, GameModel.GetHero().maxHealth);

		QuasaRelCard card2 = new QuasaRelCard(35);
		GameModel.AddAlly(card2);

		Assert.AreEqual(8, GameModel.GetEnemyHero().shadowEnergy);
		Assert.AreEqual(32, GameModel.GetHero().curHealth);
		Assert.AreEqual(32, GameModel.GetHero().maxHealth);
	}
}
