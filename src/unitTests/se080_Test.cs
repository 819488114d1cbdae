/*
 * Tests card 80, which targets enemy allies only and stops its target from attacking and defending
 * for a while. SetUp resets the static GameModel before each test.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se080_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 80;
	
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
		QuasaRelCard card1 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card1);
		QuasaRelCard card2 = new QuasaRelCard(13, 1);
		GameModel.SetHero(card2);
		QuasaRelCard card3 = new QuasaRelCard(21, 1);
		card3.castCost = 5;
		GameModel.AddAlly(card3);
		QuasaRelCard card4 = new QuasaRelCard(21, 1);
		card4.castCost = 2;
		GameModel.AddAlly(card4);
		
		// The friendly ally and the enemy hero are left out, leaving card3 and card4 in the order
		// they were added.
		List<QuasaRelCard> targets = testCard.GetTargets();
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == card3);
		Assert.True(targets[1] == card4);
		
		targets.Clear();
		// The AI picks card3, whose cast cost is 5, over card4, whose cast cost is 2.
		targets.Add(testCard.AI_PickBestTarget());
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == card3);
		
		testCard.SetTarget(card3);
		testCard.OnCast();
		
		Assert.False(card3.CanAttack());
		Assert.False(card3.CanDefend());
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		// After four EndTurn calls card3 can attack and defend again.
		GameModel.EndTurn();
		
		Assert.True(card3.CanAttack());
		Assert.True(card3.CanDefend());
	}
	
	[Test]
	public void TestTargets()
	{
		Assert.AreEqual(0, testCard.GetTargets().Count);
		QuasaRelCard card1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card1);
		Assert.AreEqual(1, testCard.GetTargets().Count);
		card1.attack = 0;
		// An ally with 0 attack, or one already disabled, still counts as a target.
		Assert.AreEqual(1, testCard.GetTargets().Count);
		
		card1.Disable(2);
		Assert.AreEqual(1, testCard.GetTargets().Count);
	}
}
