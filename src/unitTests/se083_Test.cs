/*
 * Tests card 83. The enemy ally is its only target, not the enemy hero. Casting sets the ally on
 * fire and takes 2 off its health at once. The health check is made against maxHealth, so the
 * ally's starting value doesn't matter.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se083_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 83;
	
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
	public void TestAll()
	{
		QuasaRelCard card1 = new QuasaRelCard(13, 1);
		GameModel.SetHero(card1);
		QuasaRelCard card2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card2);
		
		List<QuasaRelCard> targets = testCard.GetTargets();
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == card2);
		
		testCard.SetTarget(card2);
		testCard.OnCast();
		
		Assert.True(card2.isOnFire);
		Assert.AreEqual(card2.maxHealth - 2, card2.curHealth);
	}
}
