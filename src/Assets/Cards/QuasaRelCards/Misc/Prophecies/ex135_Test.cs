/*
 * Checks card 135's ability on an ally of side 0: it gives the ally both ambush and stealth, and
 * both are gone after two EndTurn calls. A hero is set for each side first.
 */
using UnityEngine;
using SharpUnit;

public class ex135_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex135_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(135, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestUseAbility () {
		GameModel.SetHero(new QuasaRelCard(9, 0));
		GameModel.SetHero(new QuasaRelCard(1, 1));
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		QuasaRelCard card0 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card0);
		Assert.False(GameModel.CheckHasStealth(card0));
		GameModel.Cast(testCard);
		testCard.SetTarget(card0);
		testCard.OnUseAbility();
		Assert.True(GameModel.CheckHasAmbush(card0));
		Assert.True(GameModel.CheckHasStealth(card0));
		// Two EndTurn calls bring play back to side 0's next turn, and by then both effects have
		// ended.
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.False(GameModel.CheckHasAmbush(card0));
		Assert.False(GameModel.CheckHasStealth(card0));
	}
}
