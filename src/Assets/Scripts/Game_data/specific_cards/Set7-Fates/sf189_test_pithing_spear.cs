/*
 * Tests card 189 as an item for player 0, mostly through the hero's shadowEnergy. A kill by the
 * hero's attack is expected to add one. An enemy that dies while attacking the hero is also
 * expected to add one. A death caused by card 126 is expected to add none.
 */
using UnityEngine;
using SharpUnit;

public class sf189_Test: TestCase {

    private QuasaRelCard testCard;

    public sf189_Test(){
    }

	/// <summary>
	/// SetUp and TestSetup both use this value, so the number created and the number checked cannot
	/// drift apart.
	/// </summary>
	static int CARD_NUMBER = 189;

    public override void SetUp() {
        GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Fates, 0 );
    }

    public override void TearDown() {
    }

    [Test]
    public void TestSetup() {
		Assert.AreEqual( CARD_NUMBER, testCard.cardNumber );
    }

	[Test]
	public void TestSpeacialCase() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		hero.Damage(10);
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);


		GameModel.AddAlly(new QuasaRelCard(21, 1));
		// The ally and the hero are damaged first to set up the case, and only shadowEnergy is
		// checked afterward.
		GameModel.GetEnemyAlly(0).Damage(3);
		GameModel.AddItem(testCard );
		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		hero.Update(1);
		Assert.AreEqual( 1, hero.shadowEnergy );
	}

	[Test]
	public void TestWithMindControl() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		hero.Damage(10);
		GameModel.AddItem(testCard );
		QuasaRelCard enemy = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemy);
		// With 100 health the ally still ends in the graveyard, so its removal comes from card
		// 126's cast. No energy is expected for that death.
		enemy.maxHealth = 100;
		enemy.curHealth = 100;

		GameModel.EndTurn();
		QuasaRelCard control = new QuasaRelCard(126, 1);
		control.SetTarget(enemy);
		control.OnCast();

		enemy.Update(2);

		Assert.True( GameModel.GraveyardContains(enemy));
		Assert.AreEqual(0, hero.shadowEnergy );
	}


	[Test]
	public void TestAttackBuffOnAttackAndDefense() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
		QuasaRelCard enemyAlly = new QuasaRelCard(22, 1);
		GameModel.AddAlly(enemyAlly);
		QuasaRelCard myAlly = new QuasaRelCard(41, 0);
		GameModel.AddAlly(myAlly);
		GameModel.AddItem(testCard );
		testCard.UpdateAttack();
		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		// Two updates of 5 let the attack and its results resolve before the checks.
		GameModel.Update(5);
		GameModel.Update(5);
		Assert.AreEqual(1, hero.shadowEnergy );
		Assert.True( GameModel.GraveyardContains(enemyAlly));

		GameModel.EndTurn();

		QuasaRelCard enemyAlly2 = new QuasaRelCard(47, 1);
		GameModel.AddAlly(enemyAlly2);

		GameModel.Attack(enemyAlly2, hero);
		GameModel.Update(5);
		GameModel.Update(5);

		Assert.True( GameModel.GraveyardContains(enemyAlly2));
		Assert.AreEqual(2, hero.shadowEnergy );
	}


}
