/*
 * Card 180 sits on a side-0 hero. The hero should take no damage from a side-1 card 71 or from a
 * direct Damage(4) call. In combat it should take one less than a side-1 ally's attack, and it
 * should lose exactly 1 health over two EndTurn calls with nothing else in play.
 */
using UnityEngine;
using SharpUnit;

public class se180_Test : TestCase
{
	QuasaRelCard testCard;
	QuasaRelCard hero;
	
	static int CARD_NUMBER = 180;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(CARD_NUMBER, 0);
		hero = new QuasaRelCard(1, 0);

		GameModel.SetHero(hero);
		GameModel.AddItem(testCard);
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
		QuasaRelCard ws = new QuasaRelCard(71, 1);
		GameModel.AddHand(ws);

		ws.SetTarget(hero);
		ws.OnCast();

		Assert.AreEqual(hero.maxHealth, hero.curHealth);
		hero.Damage(4, 0, hero);
		Assert.AreEqual(hero.maxHealth, hero.curHealth);
	}

	[Test]
	public void TestWithCombat()
	{
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally);
		Assert.AreEqual(3, ally.attack);

		GameModel.Attack(ally, hero);
		// With attack 3 this expects the hero at maxHealth minus 2.
		Assert.AreEqual(hero.maxHealth - ally.attack + 1, hero.curHealth);
	}

	[Test]
	public void TestWithDrawDamage()
	{
		GameModel.EndTurn();
		GameModel.EndTurn();

		Assert.AreEqual(hero.maxHealth - 1, hero.curHealth);
	}
}
