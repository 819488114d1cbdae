using UnityEngine;
using System;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using SharpUnit;

/// <summary>
/// Checks that card 158, once in play as an item, puts a graveyard card into the hand when cast.
/// Cards 161 and 184 go to the graveyard first. After OnCast the hand is expected to go from zero
/// to one while the graveyard count stays at two.
/// </summary>
public class se158_Test: TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 158;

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
		GameModel.AddItem(testCard);
		QuasaRelCard card1 = new QuasaRelCard(161);
		QuasaRelCard card1a = new QuasaRelCard(184);
		GameModel.AddGraveyard(card1);
		GameModel.AddGraveyard(card1a);
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(2, GameModel.GraveyardCount());

		List<QuasaRelCard> testTargets = testCard.GetTargets();
		// A target is set only if GetTargets offers one, so with no candidates OnCast runs without
		// a target.
		if (testTargets.Count > 0){
			testCard.SetTarget(testTargets[0]);
		}


		testCard.OnCast();
		Assert.AreEqual(2, GameModel.GraveyardCount());
		Assert.AreEqual(1, GameModel.HandCount());
	}
}
