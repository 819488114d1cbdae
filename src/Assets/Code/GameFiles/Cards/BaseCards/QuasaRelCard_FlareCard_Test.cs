/*
 * Exercises a card whose attack and summoning cost depend on other allies in play. Attack is
 * checked as allies are added and then destroyed. Cost is compared with castCost while another
 * ally is present, and a two-turn sequence checks the cost that is actually charged.
 */
using UnityEngine;

using SharpUnit;

public class FlareCard_Test : TestCase {
		private QuasaRelCard testCard;

		public FlareCard_Test() {
		}

		public override void SetUp() {
				GameModel.model = new GameModel ();
				testCard = new QuasaRelCard (91, CardSet.Prophecies, 0);
		}

		public override void TearDown() {
		}

		[Test]
		public void TestUse() {
				GameModel.AddAlly (testCard);
				Assert.AreEqual (1, testCard.attack);
				QuasaRelCard ally = new QuasaRelCard (91, CardSet.Prophecies, 0);
				GameModel.AddAlly (ally);
				// Adding a second copy raises the attack of both copies from 1 to 2.
				Assert.AreEqual (2, testCard.attack);
				Assert.AreEqual (2, ally.attack);
				QuasaRelCard enemy = new QuasaRelCard (124, 0);
				GameModel.AddAlly (enemy);
				Assert.AreEqual (2, testCard.attack);
				Assert.AreEqual (2, ally.attack);
				Assert.AreEqual (1, enemy.attack);
				Assert.AreEqual (1, enemy.curHealth);
				ally.Damage (99);
				Assert.AreEqual (0, ally.curHealth);
				ally.Update (7f);
				// Attack stays at 2 after the second copy is destroyed because the card created
				// with id 124 is still on the board. Attack falls back to 1 only after that card
				// is also damaged and its Update runs.
				Assert.AreEqual (2, testCard.attack);
				enemy.Damage (99);
				Assert.AreEqual (0, enemy.curHealth);
				enemy.Update (7f);
				Assert.AreEqual (1, testCard.attack);
		}

		[Test]
		public void TestCostWithSpark() {
				QuasaRelCard spark = new QuasaRelCard (124, 0);
				GameModel.AddAlly (spark);
				GameModel.AddHand (testCard);
				Assert.AreEqual (testCard.castCost-1, GameModel.GetSummoningCost (testCard));
				GameModel.AddResource (new QuasaRelCard (21, 0));
				GameModel.UpdateAvailableMana ();
				// GetActionReadyCards fills gameData.highlightedCards. With a single resource, the
				// test expects the card to be highlighted only because of the one-point reduction.
				GameModel.GetActionReadyCards ();
				Assert.True (GameModel.gameData.highlightedCards.Contains(testCard));
		}

		[Test]
		public void TestWithSparkAgain() {
				GameModel.AddResource (new QuasaRelCard (21, 0));
				QuasaRelCard spark = new QuasaRelCard (124, 0);
				GameModel.AddHand (spark);
				GameModel.AddHand (testCard);

				GameModel.AddResource (new QuasaRelCard (21, 0));
				GameModel.UpdateAvailableMana ();
				GameModel.Cast (spark);
				// Two resources minus the cast of spark leaves 1 mana.
				Assert.AreEqual (1, GameModel.availableMana);
				GameModel.EndTurn ();
				GameModel.EndTurn ();
				// After play passes through two EndTurn calls, the assertions expect a summoning
				// cost of 1 and 1 mana left after casting.
				Assert.AreEqual (1, GameModel.GetSummoningCost (testCard));
				GameModel.Cast (testCard);
				Assert.AreEqual (1, GameModel.availableMana);
		}
}
