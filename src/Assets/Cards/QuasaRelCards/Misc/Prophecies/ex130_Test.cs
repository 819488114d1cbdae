/*
 * Checks that casting card 130 a second time, once it is an item, empties a deck slot on each side
 * into that side's graveyard. Two copies of card 21 go into each side's deck. Afterwards each deck
 * holds 1 card and each graveyard holds 1.
 */
using UnityEngine;
using SharpUnit;

public class ex130_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex130_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(130, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestAbility () {
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		QuasaRelCard card21_00 = new QuasaRelCard(21, 0);
		GameModel.AddDeck(card21_00);
		QuasaRelCard card21_00_2 = new QuasaRelCard(21, 0);
		GameModel.AddDeck(card21_00_2);
		QuasaRelCard card21_01 = new QuasaRelCard(21, 1);
		GameModel.AddDeck(card21_01);
		QuasaRelCard card21_01_2 = new QuasaRelCard(21, 1);
		GameModel.AddDeck(card21_01_2);
		// The first Cast put the card in play and this second one sets off its effect. The result
		// is 4 deck cards in all, with 1 moved to the graveyard per side.
		GameModel.Cast(testCard);
		Assert.AreEqual(1, GameModel.DeckCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(GameModel.GraveyardContains(card21_00_2));
		Assert.AreEqual(1, GameModel.EnemyDeckCount());
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.True(GameModel.GraveyardContains(card21_01_2));
	}
}
