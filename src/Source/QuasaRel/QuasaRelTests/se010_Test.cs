/*
 * Tests card 10's ability. Afterwards an attack with the equipped dagger deals 2 more damage and
 * takes one card from the enemy hand, and the effect is gone after two EndTurn calls. The other
 * tests check that the discard hits the opponent's hand when the enemy hero attacks on its own
 * turn. They also check that the ability works with no target set.
 */
using UnityEngine;
using SharpUnit;

using SharpUnit;

public class se010_Test : TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 10;

	public se010_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(10, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() {
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void DrawACard() {
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.SetHero(testCard);
		testCard.SetShadowEnergy(testCard.AbilityCost()*10);
		QuasaRelCard target = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target);
		// Three side-1 cards give the enemy a hand to discard from.
		GameModel.AddHand(new QuasaRelCard(21, 1));
		GameModel.AddHand(new QuasaRelCard(21, 1));
		GameModel.AddHand(new QuasaRelCard(21, 1));
		
		int enemyHandCount = GameModel.EnemyHandCount();
		// The hero cannot attack until a weapon is added.
		Assert.AreEqual(false, testCard.CanAttack());
		QuasaRelCard dagger = new QuasaRelCard(185, 0);
		GameModel.AddItem(dagger);
		int firstdamage = dagger.attack;
		Assert.AreEqual(true, testCard.CanAttack());
		Assert.AreEqual(true, testCard.CanUseAbility());
		int curHealth = enemyHero.curHealth;
		GameModel.Attack(testCard, enemyHero);
		Assert.AreEqual(curHealth-dagger.attack, enemyHero.curHealth);
		// Before the ability, an attack deals plain dagger damage and discards nothing.
		Assert.AreEqual(enemyHandCount, GameModel.EnemyHandCount());
		
		testCard.ClearTargets();
		testCard.SetTarget(enemyHero);
		
		testCard.OnUseAbility();
		enemyHero.curHealth = enemyHero.maxHealth;
		
		GameModel.Attack(testCard, enemyHero);
		// After the ability the same attack deals 2 more damage and the enemy hand shrinks by one.
		// With dagger attack a, health goes from max to max-a-2.
		Assert.AreEqual(enemyHero.maxHealth-firstdamage-2, enemyHero.curHealth);
		Assert.AreEqual(enemyHandCount-1, GameModel.EnemyHandCount());
		
		// Two EndTurn calls bring the turn back, and the bonus is gone, so the attack deals plain
		// dagger damage again.
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		curHealth = enemyHero.curHealth;
		GameModel.Attack(testCard, enemyHero);
		Assert.AreEqual(curHealth-dagger.attack, enemyHero.curHealth);
	}
	
	[Test]
	public void TestOnEnemysTurn() {
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.SetHero(testCard);
		testCard.SetShadowEnergy(testCard.AbilityCost()*10);
		
		GameModel.EndTurn();
		
		// After EndTurn, HandCount and EnemyHandCount are read from side 1's view: the side-1
		// cards fill HandCount and the side-0 card fills EnemyHandCount.
		GameModel.AddHand(new QuasaRelCard(21, 1));
		GameModel.AddHand(new QuasaRelCard(21, 1));
		GameModel.AddHand(new QuasaRelCard(21, 1));
		int myHandCount = GameModel.HandCount();
		
		GameModel.AddHand(new QuasaRelCard(21, 0));
		int enemyHandCount = GameModel.EnemyHandCount();
		Assert.AreEqual(false, testCard.CanAttack());
		QuasaRelCard dagger = new QuasaRelCard(185, 0);
		GameModel.AddItem(dagger);
		QuasaRelCard badDagger = new QuasaRelCard(185, 1);
		GameModel.AddItem(badDagger);
	
		testCard.ClearTargets();
		testCard.SetTarget(enemyHero);
		
		testCard.OnUseAbility();
		enemyHero.curHealth = enemyHero.maxHealth;
		
		GameModel.Attack(enemyHero, testCard);
		Assert.AreEqual(enemyHandCount, GameModel.EnemyHandCount());
		// The enemy hero attacks on side 1's turn, and the discard still comes out of side 1's
		// hand, the opponent of the card's owner; side 0's hand is untouched.
		Assert.AreEqual(myHandCount-1, GameModel.HandCount());
		
	}
	
	[Test]
	public void TestAbilityWithEnemyHero() {
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
		GameModel.SetHero(testCard);
		
		testCard.SetShadowEnergy(testCard.AbilityCost()*10);
		
		QuasaRelCard dagger = new QuasaRelCard(185, 0);
		GameModel.AddItem(dagger);
		QuasaRelCard badDagger = new QuasaRelCard(185, 1);
		GameModel.AddItem(badDagger);
		
		GameModel.AddHand(new QuasaRelCard(21, 1));
		GameModel.AddHand(new QuasaRelCard(21, 1));
		GameModel.AddHand(new QuasaRelCard(21, 1));
		
		int enemyHandCount = GameModel.EnemyHandCount();
		
		// No target is set before OnUseAbility here. dagger.attack is read after the ability, so
		// it already includes the bonus, and the hero loses the enemy dagger's attack in return.
		testCard.OnUseAbility();
		GameModel.Attack(testCard, enemyHero);
		Assert.AreEqual(enemyHero.maxHealth-dagger.attack, enemyHero.curHealth);
		Assert.AreEqual(testCard.maxHealth-badDagger.attack, testCard.curHealth);
		Assert.AreEqual(enemyHandCount-1, GameModel.EnemyHandCount());
	}
}
