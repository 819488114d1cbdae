/*
 * Checks card 70 as a side 0 ally in two ways. First, healing this ally also heals hero0 by the
 * same amount. Second, its attack follows its attachment count, and a side 1 attachment can force
 * that attack to 0.
 */
using UnityEngine;
using System;
using SharpUnit;

public class ex070_Test : TestCase {

	private QuasaRelCard testCard;
	public ex070_Test() {
	}
	
	// Use this to setup the test case
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(70, CardSet.Prophecies, 0);
	}
	
	// Use this for tear down of the test case
	public override void TearDown() {
	}
	
	[Test]
	public void TestHealDamage() {
		QuasaRelCard deck0 = new QuasaRelCard(21, 0);
		GameModel.AddDeck(deck0);
		
		QuasaRelCard hero0 = new QuasaRelCard(8, 0);
		GameModel.SetHero(hero0);
		
		GameModel.AddAlly(testCard);
		testCard.curHealth = 4;
		hero0.curHealth = 18;
		
		QuasaRelCard ex135 = new QuasaRelCard(135, 0);
		GameModel.AddHand(ex135);
		GameModel.Cast(ex135);
		// Card 135 brings the ally from 4 to 6, and the hero rises from 18 to 20 by the same 2.
		Assert.AreEqual(6, testCard.curHealth);
		Assert.AreEqual(20, hero0.curHealth);
		
		testCard.curHealth = 2;
		hero0.curHealth = 17;
		hero0.SetTarget(testCard);
		hero0.OnUseAbility();
		testCard.Update(5f);
		hero0.Update(5f);
		// The hero's ability heals the ally from 2 to 5, a gain of 3, and the hero follows from 17
		// to 20.
		Assert.AreEqual(5, testCard.curHealth);
		Assert.AreEqual(20, hero0.curHealth);			
	}
	
	[Test]
	public void TestAttachment() {
		
		QuasaRelCard ex067 = new QuasaRelCard(67, 1);
		QuasaRelCard ex066 = new QuasaRelCard(66, 0);
		QuasaRelCard ex154 = new QuasaRelCard(154, 0);
		GameModel.AddHand(ex067);
		GameModel.AddHand(ex066);
		GameModel.AddHand(ex154);
		
		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);
		
		Assert.AreEqual(0, testCard.attachedCards.Count);
		int curAttack = testCard.attack;
		ex066.SetTarget(testCard);
		ex066.OnCast();
		Assert.AreEqual(1, testCard.attachedCards.Count);
		// With one attachment, the attack rises by exactly 1.
		Assert.AreEqual(curAttack + 1, testCard.attack);
		
		
		ex154.SetTarget(testCard);
		ex154.OnCast();
		Assert.AreEqual(2, testCard.attachedCards.Count);
		// With two attachments the attack bonus is +4, so card 154's share is more than one point.
		Assert.AreEqual(curAttack + 4, testCard.attack);
		
		GameModel.EndTurn();
		ex067.SetTarget(testCard);
		ex067.OnCast();
		Assert.AreEqual(3, testCard.attachedCards.Count);
		// The side 1 attachment sets the attack to 0 even though three cards are attached.
		Assert.AreEqual(0, testCard.attack);
		
		GameModel.EndTurn();
		// One attachment drops off at the turn end. It must be card 154, because removing 67 and
		// then 66 below leaves none.
		Assert.AreEqual(2, testCard.attachedCards.Count);
		Assert.AreEqual(0, testCard.attack);
		
		testCard.RemoveAttachedCard(ex067, false);
		Assert.AreEqual(1, testCard.attachedCards.Count);
		// Once 67 is removed, only 66 remains, so the attack returns to base plus 1.
		Assert.AreEqual(curAttack + 1, testCard.attack);
		
		testCard.RemoveAttachedCard(ex066, false);
		Assert.AreEqual(0, testCard.attachedCards.Count);
		Assert.AreEqual(curAttack, testCard.attack);
	}
}
