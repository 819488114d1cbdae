/*
 * Tests card 187, an item whose ability turns it into an ally. Each test resets the shared
 * GameModel, adds the card to items and calls OnUseAbility directly. It then checks where the card
 * ends up, its stats, and how it interacts with another item or an attached card.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 187
public class se187_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 187;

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
	public void TestUseAbility()
	{
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero);    
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		GameModel.AddItem (this.testCard);

		// action
		this.testCard.OnUseAbility ();

		// become ally
		Assert.AreEqual (1, GameModel.AlliesCount ());
		// The same object moves from items to allies, so identity is compared. It then has attack
		// 3 and max health 5, and is exhausted at once.
		Assert.True (GameModel.GetAlly (0) == this.testCard);
		Assert.AreEqual (3, this.testCard.attack);
		Assert.AreEqual (5, this.testCard.maxHealth);
		// exhausted
		Assert.True (this.testCard.isEffectivelyExhausted ());
	}

	[Test]
	public void TestAbilityWithDeathTrap()
	{
		// BelfazAttackItem case for attached cards
		GameModel.AddItem (this.testCard);
		// Card 85 is added as an item with side 1 and no heroes are set. After the ability, the
		// new ally is expected to keep its full 5 health.
		QuasaRelCard enemyItem = new QuasaRelCard(85, 1);
		GameModel.AddItem (enemyItem);
		
		// action
		this.testCard.OnUseAbility ();
		
		// deathtrap case: it is not destroyed
		Assert.AreEqual (5, this.testCard.curHealth);
	}

	[Test]
	public void TestAbilityWithRampage()
	{
		// BelfazAttackItem conflict with spell008
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		enemyHero.Damage (10);
		QuasaRelCard item = new QuasaRelCard(68, 1);
		// Card 68 is attached to the enemy hero, which starts 10 below max. Using the ability
		// leaves that unchanged. Once the ally takes 99 damage and Update runs, it leaves the
		// allies and the hero is expected to be 8 below max, a gain of 2.
		enemyHero.AttachCard (item);

		GameModel.AddItem (this.testCard);

		// action
		this.testCard.OnUseAbility ();
		
		Assert.AreEqual (enemyHero.maxHealth - 10, enemyHero.curHealth);

		this.testCard.Damage (99);
		this.testCard.Update (2.0f);
		
		Assert.AreEqual (0, GameModel.AlliesCount ());
		Assert.AreEqual (enemyHero.maxHealth - 8, enemyHero.curHealth);
	}
}
