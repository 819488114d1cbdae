/*
 * Unit tests for card 58, run against the static GameModel. SetUp swaps in a fresh GameModel.model
 * and builds the test card, a hero and an enemy card 57. Each test places the cards with AddAlly
 * or SetHero, then drives attacks or casts and checks health and board counts.
 */
using SharpUnit;
using UnityEngine;


public class se058_Test : TestCase
{
	private QuasaRelCard heroCard;
	private QuasaRelCard testCard;
	private QuasaRelCard enemyCard;

	private static int CARD_NUMBER = 58;

	public override void SetUp()
	{
		GameModel.model = new GameModel ();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
		this.heroCard = new QuasaRelCard (1, 0);
		this.enemyCard = new QuasaRelCard (57, 1);

	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOnDamageButNotDie()
	{
		GameModel.AddAlly (testCard);
		GameModel.AddAlly (enemyCard);
		GameModel.SetHero (heroCard);
		Assert.AreEqual (4, enemyCard.attack);
		Assert.AreEqual (6, testCard.curHealth);
		int heroHealth = heroCard.curHealth;
		// Both attack fields are zeroed so the test card cannot strike back. Its drop from 6 to 2
		// is then exactly enemyCard's attack of 4.
		testCard.baseAttack = 0;
		testCard.attack = 0;
		GameModel.Attack (enemyCard, testCard);
		Assert.AreEqual (2, testCard.curHealth);
		// While the card survives, the hero is expected to take no damage.
		Assert.AreEqual (heroHealth, heroCard.curHealth);
	}

	[Test]
	public void TestOnDamageAndDie()
	{
		GameModel.AddAlly (testCard);
		GameModel.AddAlly (enemyCard);
		GameModel.SetHero (heroCard);
		int heroHealth = heroCard.curHealth;
		testCard.attack = 0;
		testCard.baseAttack = 0;
		GameModel.Attack (enemyCard, testCard);
		Assert.AreEqual (2, testCard.curHealth);
		GameModel.Attack (enemyCard, testCard);
		// After the second 4-point hit the card is expected off the board. The hero is expected to
		// lose 2.
		testCard.Update (3);
		Assert.AreEqual (0, GameModel.AlliesCount (0, null));
		Assert.AreEqual (heroHealth -2, heroCard.curHealth);
	}

	[Test]
	public void TestWithRetreat()
	{
		GameModel.AddAlly (testCard);
		GameModel.SetHero (heroCard);
		QuasaRelCard retreat = new QuasaRelCard(132, 0);
		GameModel.AddHand (retreat);
		retreat.SetTarget (testCard);
		retreat.OnCast ();
		Assert.AreEqual (30, heroCard.curHealth);
	}
}
