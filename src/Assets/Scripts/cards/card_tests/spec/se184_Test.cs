/*
 * Tests card 184 as a side-0 item that refunds mana when the hero attacks. Five resources give 5
 * mana, and two casts of cost 2 leave 1. Each hero attack with the item equipped is then expected
 * to add 2 mana back.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 184
public class se184_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 184;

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
	public void TestSpeacialCase()
	{
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero);    
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.Cast(new QuasaRelCard(21, 0)); // cost 2, leaving 3 resources unused
		Assert.AreEqual(3, GameModel.availableMana);
		GameModel.Cast(new QuasaRelCard(21, 0)); // cost 2, leaving 1 resource unused
		Assert.AreEqual(1, GameModel.availableMana);
		GameModel.AddItem (this.testCard);
		
		// Worked numbers: 1 + 2 = 3 after attacking ally 0, then 3 + 2 = 5 after attacking ally 1.
		// That equals the five resources placed.
		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		Assert.AreEqual(3, GameModel.availableMana);

		GameModel.Attack(hero, GameModel.GetEnemyAlly(1));
		Assert.AreEqual(5, GameModel.availableMana);
	}
}
