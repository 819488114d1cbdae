/*
 * Tests card 81. Its only target is the side-0 item card3, not the enemy hero or ally. It attaches
 * itself to that item, which raises the item's attack from 2 to 3 until the attachment is removed.
 * SetUp resets the static GameModel before each test.
 */
using System;
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class se081_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 81;
	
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
		QuasaRelCard card3 = new QuasaRelCard(185, 0);
		GameModel.AddItem(card3);
		
		List<QuasaRelCard> targets = testCard.GetTargets();
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == card3);
		
		testCard.SetTarget(card3);
		testCard.OnCast();
		
		Assert.AreEqual(3, card3.attack);
		Assert.True(card3.attachedCards[0] == testCard);
		
		// With the current side switched to 1, RemoveAttachCards(-1) clears the attached card and
		// attack falls back to 2.
		GameModel.SetCurSide(1);
		card3.RemoveAttachCards(-1);
		Assert.AreEqual(0, card3.attachedCards.Count);
		Assert.AreEqual(2, card3.attack);
	}
}
