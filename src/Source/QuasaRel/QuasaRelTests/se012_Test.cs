/*
 * Tests card 12's ability: it raises the equipped dagger's attack by 1, and the next attack deals
 * that extra damage.
 */
using UnityEngine;
using SharpUnit;

using SharpUnit;

public class se012_Test : TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 12;

	public se012_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() {
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestAttackDamageIncreased() {
		QuasaRelCard enemyHero = new QuasaRelCard(13, 1);
		GameModel.SetHero(enemyHero);
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally);
		QuasaRelCard dagger = new QuasaRelCard(185, 0);
		GameModel.AddHand(dagger);
		testCard.shadowEnergy = testCard.AbilityCost()*10;
		
		// The dagger moves from hand to items by direct calls, without Cast.
		GameModel.AddItem(dagger);
		GameModel.RemoveHand(dagger);
		
		Assert.AreEqual(true, testCard.CanUseAbility());
		int firstdamage = dagger.attack;
		GameModel.Attack(testCard, enemyHero);
		Assert.AreEqual(enemyHero.maxHealth-firstdamage, enemyHero.curHealth);
		enemyHero.curHealth = enemyHero.maxHealth;
		
		testCard.OnUseAbility();
		
		// The bonus shows on dagger.attack itself right after the ability, before any attack.
		Assert.AreEqual(firstdamage+1, dagger.attack);
		
		GameModel.Attack(testCard, enemyHero);
		Assert.AreEqual(enemyHero.maxHealth-firstdamage-1, enemyHero.curHealth);
		
		// Clears both exhaustion flags so the hero can attack a second time in the same turn.
		// ally.Update(2) then resolves the hit before the enemy ally count is checked.
		testCard.SetFullyExhausted(false);
		testCard.SetAbilityExhausted(false);
		testCard.SetTarget(ally);
		GameModel.Attack(testCard,ally);
		ally.Update(2);
		Assert.AreEqual(0, GameModel.EnemyAlliesCount());
		
	}
	
}
