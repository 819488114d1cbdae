using UnityEngine;
using System;
using Random = UnityEngine.Random;
using SharpUnit;

/// <summary>
/// Checks that card 156, aimed at a card attached to an ally, detaches it and then lands in the
/// graveyard itself. The construct from card 154 is attached to ally 21 first, so the count drops
/// from one to zero.
/// </summary>
public class se156_Test: TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 156;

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
		QuasaRelCard newCard21 = new QuasaRelCard(21);
		GameModel.AddAlly(newCard21);

		QuasaRelCard newConstruct = new QuasaRelCard(154);
		newCard21.AttachCard(newConstruct);

		Assert.AreEqual(1, newCard21.AttachedCardsCount());

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(newConstruct);
		testCard.OnCast();

		// The detachment and graveyard checks are made only after the model is advanced by two
		// seconds.
		GameModel.Update(2f);

		Assert.AreEqual(0, newCard21.AttachedCardsCount());
		Assert.True(GameModel.GraveyardContains(testCard, null));
	}
}
