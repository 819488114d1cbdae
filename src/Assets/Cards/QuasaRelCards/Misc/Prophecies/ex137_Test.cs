/*
 * Checks that with card 137 and card 196 in play, side 0's hero attacking an enemy ally left at 1
 * health ends with exactly one card in hand. Side 0's deck holds a single card 21.
 */
using UnityEngine;
using SharpUnit;

public class ex137_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex137_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(137, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestAbility () {
		QuasaRelCard card0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(card0);
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		QuasaRelCard card1 = new QuasaRelCard(5, 1);
		GameModel.SetHero(card1);
		QuasaRelCard card11 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card11);
		card11.curHealth = 1;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		QuasaRelCard ct0 = new QuasaRelCard(196, 0);
		GameModel.AddHand(ct0);
		GameModel.Cast(ct0);
		GameModel.Attack(card0, card11);
		// Update(20f) lets the attack and what follows from it resolve before the hand is counted.
		GameModel.Update(20f);
		Assert.AreEqual(1, GameModel.HandCount());
	}
}
