/*
 * Checks that card 36 takes 2 less damage when attacked: after an enemy ally attacks it, its
 * health drops by the attacker's attack minus 2.
 */
using UnityEngine;
using SharpUnit;

public class se036_Test : TestCase
{
	private const int CARD_NUMBER = 36;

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
	public void TestReceiveDamage()
	{
		GameModel.AddAlly(testCard);

		QuasaRelCard attacker = new QuasaRelCard(21, 1);
		GameModel.AddAlly(attacker);

		// attack!
		GameModel.Attack(attacker, testCard);

		// For example, with an attacker.attack of 3, curHealth ends 1 below maxHealth.
		Assert.AreEqual(testCard.maxHealth - attacker.attack + 2, testCard.curHealth);
	}
}
