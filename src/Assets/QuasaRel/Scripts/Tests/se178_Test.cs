/*
 * Card 178 sits on a side-0 hero with 5 shadow energy. Destroying a side-1 ally should give the
 * hero 1 shadow and deal it 2 damage, so energy reaches 6 and health drops to maxHealth minus 2.
 * Destroying a side-0 ally changes neither value.
 */
using UnityEngine;
using SharpUnit;

public class se178_Test : TestCase
{
	QuasaRelCard testCard;
	
	static int CARD_NUMBER = 178;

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
	public void TestEnemyAllyKilled()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		hero.SetShadowEnergy(5);
		GameModel.SetHero(hero);
		GameModel.AddItem(testCard);


		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		QuasaRelCard enemyAlly2 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.AddAlly(enemyAlly2);

		enemyAlly.Damage(99);
		// The enemy case calls Update on the ally after Damage, while the own-ally case asserts
		// right after Damage with no Update.
		enemyAlly.Update(2);

		// Gain 1 Shadow and 2 Damage each time an enemy Ally is destroyed
		Assert.AreEqual(6, hero.shadowEnergy);
		Assert.AreEqual(hero.maxHealth-2, hero.curHealth);
	}

	[Test]
	public void TestYourAllyKilled()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		hero.SetShadowEnergy(5);
		GameModel.SetHero(hero);
		GameModel.AddItem(testCard);


		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally);

		ally.Damage(99);

		// It does not work for your own allies
		Assert.AreEqual(5, hero.shadowEnergy);
		Assert.AreEqual(hero.maxHealth, hero.curHealth);
	}

}
