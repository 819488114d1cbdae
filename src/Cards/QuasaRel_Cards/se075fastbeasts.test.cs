/*
 * Tests card 75's target list and its burning effect on the side-1 hero.
 */
using System.Collections.Generic;
using SharpUnit;

public class EngulfingFlamesCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 75;
	public override void SetUp(){
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown(){
	}
	
	[Test]
	public void TestSetup(){
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestValidTarget(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);

		// Targets should list side 1's hero first, then its ally, in that order.
		List<QuasaRelCard> targets = testCard.GetTargets();

		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == hero1);
		Assert.True(targets[1] == ally1);
	}

	[Test]
	public void TestAnimationDone(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);

		// A deck card is added before casting, though no assertion reads the deck or hand.
		GameModel.AddDeck(new QuasaRelCard(21, 1));
		testCard.SetTarget(hero1);
		testCard.OnCast();

		hero1.Update(3);
		
		// After Update(3), hero1 should carry the on-fire flag.
		Assert.True(hero1.isOnFire);
		
		GameModel.EndTurn();
		
		// The burn costs one health at EndTurn, from 30 to 29.
		Assert.AreEqual(29, hero1.curHealth);
	}
}
