/*
 * Checks that card 34's ability adds 2 to a friendly ally's current health, taking it above the
 * maxHealth read beforehand. The ability then stays unusable while that target lives, and becomes
 * usable again two EndTurn calls after the target dies. Each test gets a fresh GameModel and card.
 */
using UnityEngine;
using SharpUnit;

public class se034_Test : TestCase
{
	private const int CARD_NUMBER = 34;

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
	public void TestUseAbilityTwice()
	{
		QuasaRelCard ally1 = new QuasaRelCard(21);
		QuasaRelCard ally2 = new QuasaRelCard(21);
		QuasaRelCard ally3 = new QuasaRelCard(21);
		GameModel.AddAlly(ally1);
		GameModel.AddAlly(ally2);
		GameModel.AddAlly(ally3);

		GameModel.AddAlly(testCard);

		int ally1MaxHealth = ally1.maxHealth;

		GameModel.EndTurn();
		GameModel.EndTurn();

		// Mana is set high so that cost cannot be why CanUseAbility returns false later.
		GameModel.availableMana = 100;

		Assert.True(testCard.CanUseAbility());

		Assert.AreEqual(ally1MaxHealth, ally1.curHealth);
		testCard.SetTarget(ally1);
		testCard.OnUseAbility();
		Assert.AreEqual(ally1MaxHealth + 2, ally1.curHealth);

		Assert.False(testCard.CanUseAbility());

		Assert.AreEqual(ally1MaxHealth, ally2.curHealth);
		Assert.AreEqual(ally1MaxHealth, ally3.curHealth);

		GameModel.EndTurn();
		GameModel.EndTurn();
		// Two turns later the ability is still blocked, because the first target is still alive.
		Assert.False(testCard.CanUseAbility());

		// kill target
		ally1.Damage(99);
		ally1.Update(2f);

		// end two turns
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.True(testCard.CanUseAbility());
	}
}
