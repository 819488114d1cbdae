/*
 * Checks card 68, which attaches to hero0 and changes what hero0's ability does when it targets
 * another card's attachment. The hero starts with 10 damage and 10 shadow energy. Side 1 then
 * attaches card 67 to side 0's ally, and hero0's ability is used once on the attachment and once
 * on the ally.
 */
using UnityEngine;
using System;
using SharpUnit;

public class ex068_Test : TestCase {

	private QuasaRelCard testCard;
	public ex068_Test() {
	}
	
	// Use this to setup the test case
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(68, CardSet.Prophecies, 0);
	}
	
	// Use this for tear down of the test case
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
		QuasaRelCard hero0 = new QuasaRelCard(7, 0);
		GameModel.SetHero(hero0);
		hero0.Damage(10);
		hero0.shadowEnergy = 10;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(1, hero0.attachedCards.Count);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally1);
		
		GameModel.SetCurSide(1);
		QuasaRelCard ex067 = new QuasaRelCard(67, 1);
		GameModel.AddHand(ex067);
		GameModel.Cast(ex067);
		ex067.SetTarget(ally1);
		ex067.OnCast();
		
		Assert.AreEqual(1, ally1.attachedCards.Count);
		GameModel.SetCurSide(0);
		
		GameModel.Cast(hero0);
		// Casting the hero spends energy before the ability resolves: 10 − 4 = 6.
		Assert.AreEqual(6, hero0.shadowEnergy);
		hero0.SetTarget(ex067);
		hero0.OnUseAbility();
		Assert.AreEqual(0, ally1.attachedCards.Count);
		// Targeting the attachment removes it, heals the hero by 3 and gives 1 energy back, so
		// energy goes from 6 to 7.
		Assert.AreEqual(hero0.maxHealth - 10 + 3, hero0.curHealth);
		Assert.AreEqual(7, hero0.shadowEnergy);
	}
	
	[Test]
	public void TestNotTargeted() {
		QuasaRelCard hero0 = new QuasaRelCard(7, 0);
		GameModel.SetHero(hero0);
		hero0.Damage(10);
		hero0.shadowEnergy = 10;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(1, hero0.attachedCards.Count);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally1);
		
		GameModel.SetCurSide(1);
		QuasaRelCard ex067 = new QuasaRelCard(67, 1);
		GameModel.AddHand(ex067);
		GameModel.Cast(ex067);
		ex067.SetTarget(ally1);
		ex067.OnCast();
		Assert.AreEqual(1, ally1.attachedCards.Count);
		GameModel.SetCurSide(0);
		
		GameModel.Cast(hero0);
		// Here the ally is the target, not the attachment itself.
		hero0.SetTarget(ally1);
		hero0.OnUseAbility();
		Assert.AreEqual(0, ally1.attachedCards.Count);
		// The attachment is still removed, but the hero's health stays at maximum minus 10, so no
		// healing happens.
		Assert.AreEqual(hero0.maxHealth - 10, hero0.curHealth);
	}
}
