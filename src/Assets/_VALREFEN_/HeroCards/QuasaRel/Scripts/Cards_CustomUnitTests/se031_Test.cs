using UnityEngine;
using SharpUnit;

public class se031_Test : TestCase
{
	private const int CARD_NUMBER = 31;

	private QuasaRelCard testCard;

	public override void SetUp()
	{
		// A fresh model before each test keeps allies, turns and mana from leaking between tests.
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(CARD_NUMBER);
	}

	public override void TearDown()
	{
		// Code to execute after the EACH test (i.e. cleanup code)
	}

	[Test]
	public void TestReduceDamage()
	{
		GameModel.AddAlly(testCard); // cast

		QuasaRelCard dealtDmg = new QuasaRelCard(40, 1); // Scorpion Trainer
		GameModel.AddAlly(dealtDmg);

		Assert.AreEqual(3, dealtDmg.attack);
		// Attacking with this card should drop the target's attack from 3 to 0.
		GameModel.Attack(testCard, dealtDmg);

		Assert.AreEqual(0, dealtDmg.attack);
	}

	[Test]
	public void TestWithArmoredAlly()
	{
		GameModel.AddAlly(testCard); // cast

		QuasaRelCard dealtDmg = new QuasaRelCard(36, 1); // Armored Sandworm
		GameModel.AddAlly(dealtDmg);

		Assert.AreEqual(2, dealtDmg.attack);

		// cast Charged Claws, apply it on Sandworm
		QuasaRelCard chargedClaws = new QuasaRelCard(133, 1);
		GameModel.AddHand(chargedClaws);
		GameModel.Cast(chargedClaws);
		chargedClaws.SetTarget(dealtDmg);
		chargedClaws.OnCast();

		Assert.AreEqual(1, dealtDmg.attachedCards.Count);

		// With one card attached, the same attack must change neither health nor attack.
		GameModel.Attack(testCard, dealtDmg);
		Assert.AreEqual(dealtDmg.maxHealth, dealtDmg.curHealth); // still at max hp
		Assert.AreEqual(2, dealtDmg.attack);
	}
}
