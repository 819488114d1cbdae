using UnityEngine;
using System;
using Random = UnityEngine.Random;
using SharpUnit;

/// <summary>
/// Checks that card 160 targets an enemy item, sends it to the graveyard and draws one card. Two
/// enemy items are in play, but only the one from card 161 is offered as a target. The other is
/// still counted, so the enemy item count falls from two to one.
/// </summary>
public class se160_Test: TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 160;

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
		GameModel.AddDeck(new QuasaRelCard(21));
		QuasaRelCard hero = new QuasaRelCard(1);
		GameModel.SetHero(hero);
		// The second constructor argument puts both items on side 1, so EnemyItemsCount counts
		// them.
		QuasaRelCard newCard = new QuasaRelCard(161, 1);
		QuasaRelCard newCard2 = new QuasaRelCard(184, 1);
		GameModel.AddItem(newCard);
		GameModel.AddItem(newCard2);
		Assert.AreEqual(2, GameModel.EnemyItemsCount());
		Assert.AreEqual(0, GameModel.HandCount());

		Assert.AreEqual(1, testCard.GetTargets().Count);
		Assert.True(testCard.GetTargets().Contains(newCard));

		testCard.SetTarget(newCard);
		testCard.OnCast();
		Assert.AreEqual(1, GameModel.EnemyItemsCount());
		// The hand of one comes from the single deck card added at the start of this test.
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.GraveyardContains(newCard, null));
	}
}
