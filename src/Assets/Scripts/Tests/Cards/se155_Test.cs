/*
 * Checks that casting card 155 changes every later draw to two cards for both players. SetUp gives
 * each test a fresh static GameModel. TestCast fills each deck with five cards, sets a hero for
 * each side, then alternates EndTurn calls and counts deck and hand sizes after each one. Before
 * the cast each turn moves one card from deck to hand. After OnCast the caster's next turn takes
 * two (deck 4→2, hand 1→3), and so does the opponent's turn after that.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using SharpUnit;

public class se155_Test: TestCase {
	private QuasaRelCard testCard;
    private static int CARD_NUMBER = 155;

    public override void SetUp () {
		// Replacing the shared static model before every test keeps decks, hands and heroes from
		// one test out of the next.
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
	public void TestCast() {

		QuasaRelCard newCard26a1 = new QuasaRelCard(26, 0);
		QuasaRelCard newCard26a2 = new QuasaRelCard(26, 0);
		QuasaRelCard newCard26a3 = new QuasaRelCard(26, 0);
		QuasaRelCard newCard26a4 = new QuasaRelCard(26, 0);
		QuasaRelCard newCard26a5 = new QuasaRelCard(26, 0);
		GameModel.AddDeck(newCard26a1);
		GameModel.AddDeck(newCard26a2);
		GameModel.AddDeck(newCard26a3);
		GameModel.AddDeck(newCard26a4);
		GameModel.AddDeck(newCard26a5);

		QuasaRelCard newCard26b1 = new QuasaRelCard(26, 1);
		QuasaRelCard newCard26b2 = new QuasaRelCard(26, 1);
		QuasaRelCard newCard26b3 = new QuasaRelCard(26, 1);
		QuasaRelCard newCard26b4 = new QuasaRelCard(26, 1);
		QuasaRelCard newCard26b5 = new QuasaRelCard(26, 1);

		// AddDeck places cards on the current side, so switching to side 1 here sends these five
		// to the enemy deck, as the 5 and 5 counts below confirm.
		GameModel.SetCurSide(1);
		GameModel.AddDeck(newCard26b1);
		GameModel.AddDeck(newCard26b2);
		GameModel.AddDeck(newCard26b3);
		GameModel.AddDeck(newCard26b4);
		GameModel.AddDeck(newCard26b5);

		Assert.AreEqual(5, GameModel.DeckCount());
		Assert.AreEqual(5, GameModel.EnemyDeckCount());

		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(0, GameModel.EnemyHandCount());

		QuasaRelCard hero1 = new QuasaRelCard(1);
		GameModel.SetHero(hero1);

		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		// With side 1 current, EndTurn passes the turn to side 0, whose draw moves one card from
		// deck to hand (deck 5→4, hand 0→1) while the enemy counts stay put.
		GameModel.turnCounter = 1;
		GameModel.SetCurSide(1);
		GameModel.EndTurn();

		Assert.AreEqual(4, GameModel.DeckCount());
		Assert.AreEqual(5, GameModel.EnemyDeckCount());

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(0, GameModel.EnemyHandCount());


		GameModel.EndTurn();

		Assert.AreEqual(4, GameModel.DeckCount());
		Assert.AreEqual(4, GameModel.EnemyDeckCount());

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.EnemyHandCount());


		// The cast happens before side 0's next turn starts, so that draw is the first one checked
		// for the doubled count.
		testCard.OnCast();

		GameModel.EndTurn();

		Assert.AreEqual(2, GameModel.DeckCount());
		Assert.AreEqual(4, GameModel.EnemyDeckCount());

		Assert.AreEqual(3, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.EnemyHandCount());


		GameModel.EndTurn();

		Assert.AreEqual(2, GameModel.DeckCount());
		Assert.AreEqual(2, GameModel.EnemyDeckCount());

		Assert.AreEqual(3, GameModel.HandCount());
		Assert.AreEqual(3, GameModel.EnemyHandCount());
	}
}
