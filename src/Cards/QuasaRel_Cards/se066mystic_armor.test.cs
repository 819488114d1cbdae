/*
 * Tests card 66 through the attack-target count. In ItemUsing, side 1 is current and card 66 is
 * cast on ally1, which drops ally1 from the list until RemoveAttachCards(-1) returns it.
 * TestWithMindControl casts a side-1 copy on a side-1 ally. It checks that one card is attached
 * and that the expected count changes across EndTurn. It then checks that attaching card 126 and
 * running Update(3) raises the count again.
 */
using System.Collections.Generic;
using SharpUnit;

public class WarriorTrainingCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 66;
	public override void SetUp(){
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(66, 0);
	}
	
	public override void TearDown(){
	}
	
	[Test]
	public void TestSetup(){
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
		
	[Test]
	public void ItemUsing(){
		QuasaRelCard hero1 = new QuasaRelCard(2, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(3, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard ally1 = new QuasaRelCard(31, 0);
		GameModel.AddAlly(ally1);
		QuasaRelCard ally2 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally2);
		
		QuasaRelCard ally3 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally3);
		
		GameModel.SetCurSide(1);
		
		// The expected three are the side-0 cards hero1, ally1 and ally2; ally3 shares side 1 and
		// is not counted.
		Assert.AreEqual(3, GameModel.GetAttackTargets(null, false).Count);

		// OnCast is called directly, without AddHand or Cast, so only the card's effect is
		// exercised.
		testCard.SetTarget(ally1);
		testCard.OnCast();
		
		Assert.AreEqual(2, GameModel.GetAttackTargets(null, false).Count);

		// Stripping the attachment should make ally1 a valid target again, back to three.
		ally1.RemoveAttachCards(-1);
		
		Assert.AreEqual(3, GameModel.GetAttackTargets(null, false).Count);
	}
	
	[Test]
	public void TestWithMindControl(){
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		QuasaRelCard ally2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally2);
		QuasaRelCard ally3 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally3);
		
		QuasaRelCard ally4 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally4);

		List<QuasaRelCard> possibleTargets = GameModel.GetAttackTargets(null, false);
		// hero2 and its three allies make the expected four; ally4 sits on side 0 and is not
		// counted.
		Assert.AreEqual(4, possibleTargets.Count);

		GameModel.EndTurn();
		QuasaRelCard mindControl = new QuasaRelCard(66, 1);
		GameModel.AddHand(mindControl);
		GameModel.Cast(mindControl);
		mindControl.SetTarget(ally1);
		mindControl.OnCast();

		// The cast should leave exactly one card attached to ally1.
		Assert.AreEqual(1, ally1.attachedCards.Count);
		
		GameModel.EndTurn();

		possibleTargets = GameModel.GetAttackTargets(null, false);
		// After a second EndTurn the expected count is two.
		Assert.AreEqual(2, possibleTargets.Count);
		
		QuasaRelCard hammerguard = new QuasaRelCard(126, 0);
		GameModel.AddHand(hammerguard);
		GameModel.Cast(hammerguard);
		hammerguard.SetTarget(ally1);
		hammerguard.OnCast();
		// Update(3) runs before the count is read; three targets are expected once card 126 is
		// attached.
		ally1.Update(3);
		
		possibleTargets = GameModel.GetAttackTargets(null, false);
		Assert.AreEqual(3, possibleTargets.Count);
	}
}
