/*
 * Checks that card 42 of the Prophecies set, once cast onto item 186, changes what the hero's
 * attack does to an ally. Each test resets the static GameModel in SetUp and then runs the same
 * steps: set the hero, add the item, AddHand and Cast the card, SetTarget the item, OnCast, and
 * confirm the card sits in the item's attachedCards before the attack.
 */
using System;
using UnityEngine;

public class ex042_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex042_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(42, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[SharpUnit.Test]
	public void TestFrozenWhenAttackByWeapon()
	{
		QuasaRelCard theHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(theHero);
		
		QuasaRelCard artifact = new QuasaRelCard(186);
		GameModel.AddItem(artifact);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		testCard.SetTarget(artifact);
		testCard.OnCast();

		SharpUnit.Assert.True(artifact.attachedCards.Contains(testCard));
		
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally);
		int curHealth = ally.curHealth;
		
		GameModel.Attack(theHero, ally);
		
		// The attacked ally must lose exactly the item's attack value and also end with a
		// frozenCountdown of 2.
		SharpUnit.Assert.AreEqual(curHealth-artifact.attack, ally.curHealth);
		SharpUnit.Assert.AreEqual(2, ally.frozenCountdown);
	}

	
	[SharpUnit.Test]
	public void TestWithNoDamage()
	{
		QuasaRelCard theHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(theHero);
		
		QuasaRelCard artifact = new QuasaRelCard(186);
		GameModel.AddItem(artifact);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		testCard.SetTarget(artifact);
		testCard.OnCast();
		
		SharpUnit.Assert.True(artifact.attachedCards.Contains(testCard));
		
		QuasaRelCard ally = new QuasaRelCard(43, 1);
		GameModel.AddAlly(ally);
		
		GameModel.Attack(theHero, ally);
		
		// With ally 43 instead, the same attack must leave the ally at full health and unfrozen.
		SharpUnit.Assert.AreEqual(ally.maxHealth, ally.curHealth);
		SharpUnit.Assert.AreEqual(0, ally.frozenCountdown);
	}
}
