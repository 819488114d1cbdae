/*
 * Tests for the card built from number 41. SetUp creates heroes for sides 0 and 1 and gives the
 * side-0 hero 10 shadow energy. Casting the card on side 0 should allow viewing the enemy deck's
 * top card. A copy cast on side 1 should not, and casting the card should also shuffle the enemy
 * deck.
 */
using UnityEngine;
using SharpUnit;

public class ScryingEye_Test : TestCase {

	private QuasaRelCard testCard;

	public ScryingEye_Test () {}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(41, CardSet.Prophecies, 0);
		QuasaRelCard testHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(testHero);
		testHero.shadowEnergy = 10;
		QuasaRelCard testHero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(testHero2);
	}

	public override void TearDown () {}

	[Test]
	public void TestCanViewTopCard() {
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.True(GameModel.CanViewEnemyTopCard());
	}

	[Test]
	public void TestWhenEnemyPlays() {
		GameModel.SetCurSide(1);
		QuasaRelCard testCard2 = new QuasaRelCard(41, CardSet.Prophecies, 1);
		GameModel.AddHand(testCard2);
		GameModel.Cast(testCard2);

		Assert.False(GameModel.CanViewEnemyTopCard());
	}

	[Test]
	public void TestDeckIsShuffle() {
		GameModel.AddDeck(new QuasaRelCard(21, 1));
		GameModel.AddDeck(new QuasaRelCard(22, 1));
		GameModel.AddDeck(new QuasaRelCard(23, 1));
		GameModel.AddDeck(new QuasaRelCard(24, 1));
		GameModel.AddDeck(new QuasaRelCard(25, 1));
		GameModel.AddDeck(new QuasaRelCard(26, 1));

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Casting twice is expected to leave 9 of the 10 energy set in SetUp.
		GameModel.Cast(testCard);

		Assert.AreEqual(9, GameModel.GetHero().shadowEnergy);

		int noChange = 0;
		// Cards were added in order 21 to 26, so position i counts as unchanged when its
		// cardNumber is 21 + i; fewer than 4 of the 6 may stay in place.
		int index = 21;
		for (int i = 0; i < GameModel.EnemyDeckCount(); ++i) {
			if (index == GameModel.GetEnemyDeck(i).cardNumber) {
				++noChange;
			}
			++index;
		}
		Assert.True(noChange < 4);
	}
}
