/*
 * Checks that card 133's ability, aimed at an enemy ally, brings that ally's attack down to 0.
 */
using UnityEngine;
using SharpUnit;

public class ex133_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex133_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(133, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestUseAbility () {
		QuasaRelCard card0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(card0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		QuasaRelCard card1 = new QuasaRelCard(40, 1);
		GameModel.AddAlly(card1);
		// An ally of side 0 is added as well, so the ability runs with allies of both sides in
		// play.
		QuasaRelCard card0_0 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card0_0);
		testCard.SetTarget(card1);
		testCard.OnUseAbility();
		Assert.AreEqual(0, card1.attack);
	}
}
