/*
 * Checks that card 134, while in play, adds 2 to the health of side 0's ally, and that the bonus
 * goes once the card takes 99 damage.
 */
using UnityEngine;
using SharpUnit;

public class ex134_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex134_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(134, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestIncreaseHealth () {
		QuasaRelCard hero0 = new QuasaRelCard(7, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard card0 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card0);
		int origHealth = card0.curHealth;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(origHealth+2, card0.curHealth);
		// After Damage(99) on the card, the ally's health falls from origHealth+2 back to
		// origHealth. For example, 4 becomes 6 and then 4 again.
		testCard.Damage(99);
		Assert.AreEqual(origHealth, card0.curHealth);
	}
	
	[Test]
	public void TestWithShard () {
		QuasaRelCard hero0 = new QuasaRelCard(7, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard card0 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card0);
		int origHealth = card0.curHealth;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(origHealth+2, card0.curHealth);
		
		QuasaRelCard card01 = new QuasaRelCard(128, 0);
		GameModel.AddHand(card01);
		GameModel.Cast(card01);
		
		// With card 128 cast as well, the ally's health is checked to be exactly 1, despite the +2
		// bonus.
		Assert.AreEqual(1, card0.curHealth);
		card01.Damage(99);
		card01.Update(3f);
	}
}
