/*
 * Tests card 79. Its targets are the enemy hero followed by the enemy allies in the order they
 * were added. Casting it on two targets leaves each at health 2 once time passes. SetUp resets the
 * static GameModel before each test.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se079_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 79;
	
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
	public void TestValidTargets()
	{
		QuasaRelCard card1 = new QuasaRelCard(13, 1);
		GameModel.SetHero(card1);
		QuasaRelCard card2 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(card2);
		QuasaRelCard exhaustedAlly = new QuasaRelCard(29, 1); // Exhausted ally 1
		QuasaRelCard damagedAlly = new QuasaRelCard(23, 1); // Damaged ally 
		QuasaRelCard exhaustedAlly2 = new QuasaRelCard(21, 1); // Exhausted ally 2
		damagedAlly.Damage(1);
		GameModel.AddAlly(exhaustedAlly);
		GameModel.AddAlly(damagedAlly);
		GameModel.AddAlly(exhaustedAlly2);
		
		List<QuasaRelCard> list = testCard.GetTargets();
		
		// There are five targets: the hero first, then the four allies in insertion order. Being
		// exhausted or damaged doesn't drop an ally from the list.
		Assert.AreEqual(5, list.Count);
		Assert.True(list[0] == card1);
		Assert.True(list[1] == card2);
		Assert.True(list[2] == exhaustedAlly);
		Assert.True(list[3] == damagedAlly);
		Assert.True(list[4] == exhaustedAlly2);
	}
	
	[Test]
	public void TestTargetIsDamaged()
	{
		QuasaRelCard card1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(card1);
		QuasaRelCard enemyAlly1 = new QuasaRelCard(21, 1);
		enemyAlly1.castCost = 2;
		GameModel.AddAlly(enemyAlly1);
		QuasaRelCard enemyAlly2 = new QuasaRelCard(21, 1);
		enemyAlly2.castCost = 2;
		GameModel.AddAlly(enemyAlly2);
		
		// Shadow energy of 10 is enough for CanCast here; mana is never set in this test.
		testCard.shadowEnergy = 10;
		Assert.True(testCard.CanCast());
		
		// run the card ability
		testCard.SetTarget(enemyAlly1);
		// Calling SetTarget twice gives the card two targets, and one OnCast hits both.
		testCard.SetTarget(enemyAlly2);
		testCard.OnCast();
		
		// update the world for 4 seconds
		enemyAlly1.Update(4);
		// Each ally is updated directly for 4 seconds, not through GameModel.Update, before its
		// health is read.
		enemyAlly2.Update(4);
		
		// both cards should be at health 2
		Assert.AreEqual(2, enemyAlly1.curHealth);
		Assert.AreEqual(2, enemyAlly2.curHealth);
	}
}
