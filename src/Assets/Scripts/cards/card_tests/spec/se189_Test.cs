/*
 * Tests card 189, which is cast once from hand into items and then cast again to enter the target
 * state. Its ability then fires through SetTarget and OnUseAbility. Each use costs one shadow
 * energy (10 to 9) and sets the target on fire.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 189
public class se189_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 189;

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
	public void TestOnUseAbility()
	{
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero);    
		hero.shadowEnergy = 10;

		QuasaRelCard enemal = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemal);

		GameModel.AddHand (this.testCard);

		GameModel.Cast(this.testCard);
		Assert.AreEqual (1, GameModel.ItemsCount ());
		Assert.True (GameModel.ItemsContains (this.testCard) == true);
		
		// Casting the card again once it is in items is expected to switch the game state to
		// target rather than add another item.
		GameModel.Cast(this.testCard);
		Assert.True(GameModel.CurGameState() == GameState.GameStateType.target);

		this.testCard.SetTarget (enemal);
		this.testCard.OnUseAbility ();
		Assert.AreEqual (9, hero.shadowEnergy);
		Assert.AreEqual (enemal.maxHealth - 1, enemal.curHealth);
		Assert.True (enemal.isOnFire == true);
		// Fire deals 1 on use and 1 more when the turn ends: maxHealth minus 1, then minus 2.
		GameModel.EndTurn ();
		Assert.AreEqual (enemal.maxHealth - 2, enemal.curHealth);
	}

	[Test]
	public void TestWithFurrionTerror()
	{
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero);    
		hero.shadowEnergy = 10;

		// Card 28 from the Prophecies set is expected to take no damage from either the hit or the
		// end-of-turn burn. It is still marked on fire, and energy still drops to 9.
		QuasaRelCard enemal = new QuasaRelCard(28, CardSet.Prophecies, 1);
		GameModel.AddAlly(enemal);

		GameModel.AddHand (this.testCard);

		GameModel.Cast(this.testCard);
		GameModel.Cast(this.testCard);
		
		this.testCard.SetTarget (enemal);
		this.testCard.OnUseAbility ();
		Assert.AreEqual (9, hero.shadowEnergy);
		Assert.AreEqual (enemal.maxHealth, enemal.curHealth);
		Assert.True (enemal.isOnFire == true);
		GameModel.EndTurn ();
		Assert.AreEqual (enemal.maxHealth, enemal.curHealth);
	}
}
