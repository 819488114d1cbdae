/*
 * Tests card 45 of the Prophecies set cast onto an ally, where it must appear in that ally's
 * attachedCards. Every test resets the static GameModel in SetUp and then follows the same order:
 * AddHand, add the ally, Cast, SetTarget, OnCast. It then triggers the ally's attack or ability
 * and expects the ally to lose 2 attack and 2 extra health. Health values are pinned by hand so
 * the expected numbers are fixed.
 */
using System;
using UnityEngine;

public class ex045_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex045_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(45, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		// Base, max and current health are set to 20 after AddAlly so that the literal 20 in the
		// final assertion is known.
		ally1.baseHealth = 20;
		ally1.maxHealth = 20;
		ally1.curHealth = 20;
		int ally1AttackValue = ally1.attack;
		
		GameModel.Cast(testCard);
		
		testCard.SetTarget(ally1);
		testCard.OnCast();

		SharpUnit.Assert.AreEqual(1, ally1.attachedCards.Count);
		
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemyAlly);
		enemyAlly.baseHealth = 20;
		enemyAlly.maxHealth = 20;
		enemyAlly.curHealth = 20;

		GameModel.Attack(ally1, enemyAlly);

		SharpUnit.Assert.AreEqual(ally1AttackValue-2, ally1.attack);
		// The ally takes the enemy's hit plus 2; with an enemy attack of 4 the expected health
		// would be 20-4-2=14.
		SharpUnit.Assert.AreEqual(20-enemyAlly.attack-2, ally1.curHealth);
	}

	[SharpUnit.Test]
	public void TestOnGargoyle()
	{
		GameModel.AddHand(testCard);
		
		QuasaRelCard ally1 = new QuasaRelCard(43, 1);
		GameModel.AddAlly(ally1);
		ally1.baseHealth = 20;
		ally1.maxHealth = 20;
		ally1.curHealth = 20;
		int ally1AttackValue = ally1.attack;
		
		GameModel.Cast(testCard);
		
		testCard.SetTarget(ally1);
		testCard.OnCast();
		
		SharpUnit.Assert.AreEqual(1, ally1.attachedCards.Count);
		
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemyAlly);
		enemyAlly.baseHealth = 20;
		enemyAlly.maxHealth = 20;
		enemyAlly.curHealth = 20;
		
		GameModel.Attack(ally1, enemyAlly);

		SharpUnit.Assert.AreEqual(ally1AttackValue-2, ally1.attack);
		// This ally takes 1 less from the enemy's hit; with an enemy attack of 4 the expected
		// health would be 20-(4-1)-2=15.
		SharpUnit.Assert.AreEqual(20-(enemyAlly.attack-1)-2, ally1.curHealth);
	}
	
	
	[SharpUnit.Test]
	public void TestDoBeforeAttack()
	{
		GameModel.AddHand(testCard);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		// At 2 health, the 2 extra damage is enough to put the ally in the graveyard. The test
		// expects the enemy to lose no health at all from this attack.
		ally1.maxHealth = 2;
		ally1.curHealth = 2;
		ally1.baseHealth = 2;
		ally1.baseAttack = 5;
		ally1.attack = 5;

		GameModel.Cast(testCard);
		
		testCard.SetTarget(ally1);
		testCard.OnCast();
		
		SharpUnit.Assert.AreEqual(1, ally1.attachedCards.Count);
		
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemyAlly);
		enemyAlly.maxHealth = 20;
		enemyAlly.curHealth = 20;
		enemyAlly.baseHealth = 20;
		
		GameModel.Attack(ally1, enemyAlly);

		ally1.Update(2.0f);
		
		SharpUnit.Assert.AreEqual(enemyAlly.maxHealth, enemyAlly.curHealth);
		SharpUnit.Assert.True(GameModel.GraveyardContains(ally1));
	}
	
	[SharpUnit.Test]
	public void TestWithAbility()
	{
		GameModel.AddHand(testCard);
		
		QuasaRelCard ally1 = new QuasaRelCard(45, 1);
		GameModel.AddAlly(ally1);
		ally1.maxHealth = 20;
		ally1.curHealth = 20;
		ally1.baseHealth = 20;
		int ally1AttackValue = ally1.attack;
		
		GameModel.Cast(testCard);
		
		testCard.SetTarget(ally1);
		testCard.OnCast();
		
		SharpUnit.Assert.AreEqual(1, ally1.attachedCards.Count);
		
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemyAlly);
		enemyAlly.maxHealth = 20;
		enemyAlly.curHealth = 20;
		enemyAlly.baseHealth = 20;

		// Here the trigger is the ally's own ability rather than an attack, driven by Cast,
		// SetTarget, OnUseAbility and then OnCardAbility. The ally's health goes from 20 to 18.
		GameModel.Cast(ally1);
		ally1.SetTarget(enemyAlly);
		ally1.OnUseAbility();
		
		GameModel.OnCardAbility(ally1);

		SharpUnit.Assert.AreEqual(ally1AttackValue-2, ally1.attack);
		SharpUnit.Assert.AreEqual(18, ally1.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestSourceOfDamage()
	{
		QuasaRelCard hero = new QuasaRelCard(1);
		GameModel.SetHero(hero);
		
		GameModel.AddHand(testCard);
		
		QuasaRelCard ally = new QuasaRelCard(41, 1);
		GameModel.AddAlly(ally);
		ally.attack = 1;
		ally.baseAttack = 1;
		
		GameModel.Cast(testCard);
		
		testCard.SetTarget(ally);
		testCard.OnCast();
		
		SharpUnit.Assert.AreEqual(1, ally.attachedCards.Count);
		
		GameModel.Attack(ally, hero);
		
		// After Update the ally, with attack 1, must be in the graveyard, while the hero loses
		// exactly 2.
		ally.Update(5.0f);

		SharpUnit.Assert.True(GameModel.GraveyardContains(ally));
		SharpUnit.Assert.AreEqual(hero.maxHealth-2, hero.curHealth);
	}
}
