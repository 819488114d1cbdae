using UnityEngine;
using System;
using Random = UnityEngine.Random;
using SharpUnit;

/// <summary>
/// Checks that card 157 draws three cards into each player's hand, with each hand capped at seven.
/// SetUp creates both heroes and puts four cards in each deck, switching the current side before
/// each batch so each deck gets its own four. TestLessOrEqualMaximum starts from empty hands and
/// expects three in each after the cast. TestMoreMaximum starts each hand at five and expects seven
/// after the cast, not the 5 + 3 = 8 an uncapped draw would give.
/// </summary>
public class se157_Test: TestCase {
	private QuasaRelCard testCard;
	private QuasaRelCard hero;
	private QuasaRelCard enemyHero;
	private static int CARD_NUMBER = 157;

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER);

		hero = new QuasaRelCard(1);
		GameModel.SetHero(hero);

		enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

		QuasaRelCard newCard21 = new QuasaRelCard(21, 0);
		QuasaRelCard newCard21a = new QuasaRelCard(21, 0);
		QuasaRelCard newCard22 = new QuasaRelCard(22, 0);
		QuasaRelCard newCard22a = new QuasaRelCard(22, 0);
		GameModel.SetCurSide(0);
		GameModel.AddDeck(newCard21);
		GameModel.AddDeck(newCard21a);
		GameModel.AddDeck(newCard22);
		GameModel.AddDeck(newCard22a);
		Assert.AreEqual(4, GameModel.DeckCount());

		QuasaRelCard newCard21b = new QuasaRelCard(21, 1);
		QuasaRelCard newCard21c = new QuasaRelCard(21, 1);
		QuasaRelCard newCard22b = new QuasaRelCard(22, 1);
		QuasaRelCard newCard22c = new QuasaRelCard(22, 1);
		GameModel.SetCurSide(1);
		GameModel.AddDeck(newCard21b);
		GameModel.AddDeck(newCard21c);
		GameModel.AddDeck(newCard22b);
		GameModel.AddDeck(newCard22c);
		// This second DeckCount is read with side 1 current, so its result of four counts only the
		// enemy deck.
		Assert.AreEqual(4, GameModel.DeckCount());
	}

	public override void TearDown () {

	}

	[Test]
	public void TestSetup () {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestLessOrEqualMaximum() {
		GameModel.SetCurSide(0);
		// The card enters the hand and Cast takes it out again (the expected 3 is 0 + 1 − 1 + 3),
		// so the three cards counted below are all draws.
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(3, GameModel.HandCount());
		Assert.AreEqual(3, GameModel.EnemyHandCount());
	}

	
	[Test]
	public void TestMoreMaximum() {
		QuasaRelCard newCard21c = new QuasaRelCard(21, 0);
		QuasaRelCard newCard21d = new QuasaRelCard(21, 0);
		QuasaRelCard newCard22c = new QuasaRelCard(21, 0);
		QuasaRelCard newCard22d = new QuasaRelCard(21, 0);
		QuasaRelCard newCard22e = new QuasaRelCard(21, 0);
		GameModel.SetCurSide(0);
		GameModel.AddHand(newCard21c);
		GameModel.AddHand(newCard21d);
		GameModel.AddHand(newCard22c);
		GameModel.AddHand(newCard22d);
		GameModel.AddHand(newCard22e);

		QuasaRelCard newCard21e = new QuasaRelCard(21, 1);
		QuasaRelCard newCard21f = new QuasaRelCard(21, 1);
		QuasaRelCard newCard21g = new QuasaRelCard(21, 1);
		QuasaRelCard newCard22f = new QuasaRelCard(21, 1);
		QuasaRelCard newCard22g = new QuasaRelCard(21, 1);
		GameModel.SetCurSide(1);
		GameModel.AddHand(newCard21e);
		GameModel.AddHand(newCard21f);
		GameModel.AddHand(newCard21g);
		GameModel.AddHand(newCard22f);
		GameModel.AddHand(newCard22g);
		
	
		// Going back to side 0 makes HandCount the caster's hand and EnemyHandCount the
		// opponent's, matching the other test.
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(7, GameModel.HandCount());
		Assert.AreEqual(7, GameModel.EnemyHandCount());
	}
}
