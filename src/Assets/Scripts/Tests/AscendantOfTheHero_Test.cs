/*
 * Tests for the card built from number 107 in the Prophecies set. Casting it should raise a
 * friendly ally's attack and current health by exactly 1. Its ability, aimed at the item added in
 * TestAbility, should put that item in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class AscendantOfTheHero_Test : TestCase {
	private QuasaRelCard testCard;
	
	public override void SetUp()
	{
		// SetUp runs before each test and swaps in a new GameModel, so cards added by one test
		// don't leak into the next.
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(107, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestIncreaseAttackAndHealth()
	{
		QuasaRelCard realmGuardianGoralian = new QuasaRelCard(29);
		GameModel.AddAlly(realmGuardianGoralian);
		
		// The values are read before the cast, so the asserts check a rise of exactly 1 rather
		// than fixed totals.
		int maxAttack = realmGuardianGoralian.attack;
		int maxHealth = realmGuardianGoralian.curHealth;
		
		GameModel.AddHand(testCard);
		
		GameModel.Cast(testCard);
		
		Assert.AreEqual(maxAttack+1, realmGuardianGoralian.attack );
		Assert.AreEqual(maxHealth+1, realmGuardianGoralian.curHealth );
	}
	
	[Test]
	public void TestAbility()
	{
		QuasaRelCard enemy = new QuasaRelCard(116,1);
		GameModel.AddItem(enemy);
		
		GameModel.AddHand (testCard);
		GameModel.Cast(testCard);
		GameModel.Cast(testCard); // Cast one for the ally
		
		testCard.SetTarget(enemy);
		testCard.OnUseAbility();
		// Advances the model by 10 before the graveyard check, instead of asserting straight after
		// the ability.
		GameModel.Update(10);
		
		Assert.True( GameModel.GraveyardContains(enemy) );
	}
}
