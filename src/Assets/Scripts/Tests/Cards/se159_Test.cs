using UnityEngine;
using System;
using Random = UnityEngine.Random;
using SharpUnit;

/// <summary>
/// Checks that card 159 can target only some items, and that casting it on one draws two cards.
/// TestTargets shows that an item from card 151 gives no target while one from card 161 adds one.
/// In TestUse the targeted item later ends in the graveyard.
/// </summary>
public class se159_Test: TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 159;

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER);
	}

	public override void TearDown () {

	}

	[Test]
	public void TestSetup () {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse () {
		// These two deck cards are what the cast draws, giving the hand count of two checked
		// below.
		GameModel.AddDeck(new QuasaRelCard(21));
		GameModel.AddDeck(new QuasaRelCard(21));
		QuasaRelCard newCard = new QuasaRelCard(161);
		GameModel.AddItem(newCard);
		Assert.AreEqual(1, GameModel.ItemsCount());
		Assert.AreEqual(true, testCard.CanCast());
		testCard.SetTarget(newCard);
		testCard.OnCast();
		Assert.AreEqual(2, GameModel.HandCount());
		// The graveyard check comes only after the targeted item is advanced by three seconds.
		newCard.Update(3f);
		Assert.True(GameModel.GraveyardContains(newCard, null));
	}

	[Test]
	public void TestTargets () {
		QuasaRelCard newCard = new QuasaRelCard(151);
		GameModel.AddItem(newCard);

		Assert.AreEqual(0, testCard.GetTargets().Count);

		QuasaRelCard newCard2 = new QuasaRelCard(161);
		GameModel.AddItem(newCard2);

		Assert.AreEqual(1, testCard.GetTargets().Count);

	}
}
