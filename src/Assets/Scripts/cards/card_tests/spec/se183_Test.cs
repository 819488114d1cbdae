/*
 * Tests card 183 as a side-0 item whose own attack value changes when the hero attacks. Against
 * two enemy allies of card 21, the item is expected to reach attack 2 after the first attack and 3
 * after the second. Against ally 57 it is expected to stay at 2 after one attack.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 183
public class se183_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 183;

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
		GameModel.AddItem (this.testCard);

		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		Assert.AreEqual(2, this.testCard.attack);

		// Index 0 is targeted again, and the second attack is expected to add one more point of
		// attack.
		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		Assert.AreEqual(3, this.testCard.attack);

	}

	[Test]
	public void TestWithMoltenDestroyer()
	{
		// JokeExecutioner case for hero attack
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero);    
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		GameModel.AddAlly(new QuasaRelCard(57, 1));
		GameModel.AddItem (this.testCard);

		// action
		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		// The value matches the first attack in the plain case, so this target is expected to give
		// the same result.
		Assert.AreEqual(2, this.testCard.attack);
	}
}
