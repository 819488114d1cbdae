/*
 * Card 176 is equipped by a side-0 hero, and the damage checked lands on a side-0 ally set to 10
 * health. A side-1 card 71 cast at the ally should leave it at 8. A side-1 ally's combat attack is
 * expected to cost the ally its full attack value.
 */
using UnityEngine;
using SharpUnit;

public class se176_Test : TestCase
{
	QuasaRelCard testCard;
	
	static int CARD_NUMBER = 176;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
		
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestWithAbility()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);

		GameModel.AddItem(testCard);

		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally);
		ally.curHealth = 10;
		Assert.AreEqual(10, ally.curHealth);

		QuasaRelCard ability = new QuasaRelCard(71, 1);
		GameModel.AddHand(ability);
		// EndTurn hands play to side 1 before its card is cast.
		GameModel.EndTurn();
		GameModel.Cast(ability);
		ability.SetTarget(ally);
		ability.OnCast();
		Assert.AreEqual(8, ally.curHealth);
	}

	[Test]
	public void TestWithCombat()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);

		GameModel.AddItem(testCard);

		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally);
		ally.curHealth = 10;
		Assert.AreEqual(10, ally.curHealth);
		GameModel.EndTurn();

		QuasaRelCard enemy = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemy);
		GameModel.Attack(enemy, ally);
		Assert.AreEqual(10 - enemy.attack, ally.curHealth);
	}

}
