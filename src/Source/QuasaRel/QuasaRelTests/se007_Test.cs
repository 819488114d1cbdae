/*
 * Tests card 7 as the player's hero. Its ability needs enough shadow energy and a valid target. It
 * detaches one enchantment from an enemy ally, clears poison or fire from own cards, and zeroes a
 * disabled ally's countdown. SetUp builds a fresh GameModel for each test, so no state carries
 * between tests.
 */
using UnityEngine;
using SharpUnit;
using System;

using SharpUnit;

public class se007_Test : TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 7;

	public se007_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(7, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() {
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void EffectIsRemoved() {
		QuasaRelCard enemyHero = new QuasaRelCard(5, 1);
		GameModel.SetHero(enemyHero);
		
		QuasaRelCard target = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target);
		
		QuasaRelCard enchant1 = new QuasaRelCard(67, 1);
		QuasaRelCard enchant2 = new QuasaRelCard(67, 1);
		
		enchant1.SetTarget(target);
		enchant1.OnCast();

		enchant2.SetTarget(target);
		enchant2.OnCast();
		
		testCard.shadowEnergy = 1;
		// The ability is unusable with 1 energy and usable with 5, so its cost is above 1 and at
		// most 5.
		Assert.AreEqual(false, testCard.CanUseAbility());
		testCard.shadowEnergy = 5;
		Assert.AreEqual(true, testCard.CanUseAbility());

		Assert.AreEqual(2, target.attachedCards.Count);
		testCard.StartTargeting();
		testCard.SetTarget(enchant1);
		testCard.OnUseAbility();
		// Update(4) lets the removal finish; only one of the two copies of card 67 is detached.
		enchant1.Update(4);
		Assert.AreEqual(1, target.attachedCards.Count);
	}
	
	[Test]
	public void TestRemoveNegativeEffects() {
		testCard.shadowEnergy = 20;		
		// Even with 20 energy the ability is unusable while no own card has a negative effect, so
		// here targets decide it rather than energy.
		Assert.False(testCard.CanUseAbility());
		
		QuasaRelCard target = new QuasaRelCard(21, 0);
		GameModel.AddAlly(target);

		target.Poison(null);
		Assert.True(target.isPoisoned);
		Assert.True(testCard.CanUseAbility());
		
		testCard.SetOnFire(null);
		Assert.True(testCard.isOnFire);
		// Both the poisoned ally and the burning hero count as targets.
		Assert.AreEqual(2, testCard.GetAbilityTargets().Count);
		
		testCard.SetTarget(testCard);
		testCard.OnUseAbility();
		Assert.False(testCard.isOnFire);
		
		testCard.StartTargeting();
		testCard.SetTarget(target);
		testCard.OnUseAbility();
		Assert.False(target.isPoisoned);
	}
	
	[Test]
	public void TestWithDisabled() {
		testCard.shadowEnergy = 20;		
		Assert.False(testCard.CanUseAbility());
		
		QuasaRelCard target = new QuasaRelCard(21, 0);
		GameModel.AddAlly(target);
		
		GameModel.EndTurn();
		target.Disable(3);
		GameModel.EndTurn();
		
		Assert.True(testCard.CanUseAbility());
		Assert.AreEqual(1, testCard.GetAbilityTargets().Count);
		
		testCard.StartTargeting();
		testCard.SetTarget(target);
		testCard.OnUseAbility();
		// Both the countdown and the exhausted state are cleared, not just shortened.
		Assert.AreEqual(0, target.disabledCountdown);
		Assert.False(target.isEffectivelyExhausted());
	}
}
