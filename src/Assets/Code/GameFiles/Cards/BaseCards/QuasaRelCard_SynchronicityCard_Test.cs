/*
 * Tests a card that swaps cards between the decks of the two sides. After an own ally and then an
 * enemy ally are targeted, each side's deck is expected to grow by one, with the picked cards
 * returned by GetDeck(1) and GetEnemyDeck(1). A second test checks that an enemy item empties the
 * second target list until that item is destroyed.
 */
using UnityEngine;

using SharpUnit;

public class SynchronicityCard_Test : TestCase {
		private QuasaRelCard testCard;

		public SynchronicityCard_Test() {
		}

		public override void SetUp() {
				GameModel.model = new GameModel ();
				testCard = new QuasaRelCard (93, CardSet.Prophecies, 0);
		}

		public override void TearDown() {
		}

		[Test]
		public void TestUse() {
				QuasaRelCard ally = new QuasaRelCard (22, 0);
				GameModel.AddAlly (ally);
				QuasaRelCard e1 = new QuasaRelCard (44, 1);
				QuasaRelCard e2 = new QuasaRelCard (47, 1);
				QuasaRelCard e3 = new QuasaRelCard (49, 1);
				GameModel.AddAlly (e1);
				GameModel.AddAlly (e2);
				GameModel.AddAlly (e3);

				QuasaRelCard deck1 = new QuasaRelCard (26, 0);
				QuasaRelCard deck2 = new QuasaRelCard (51, 1);
				GameModel.AddDeck (deck1);
				GameModel.AddDeck (deck2);
				GameModel.SetCurSide (0);

				// deck1 is added with side 0 and deck2 with side 1, so each side starts with one
				// deck card.
				Assert.AreEqual (1, GameModel.DeckCount (0));
				Assert.AreEqual (1, GameModel.DeckCount (1));

				GameModel.AddHand (testCard);
				GameModel.Cast (testCard);
				testCard.SetTarget (ally);
				// Once the first target is set, the second-target list is expected to hold e1 and
				// e2 but not e3.
				Assert.AreEqual (2, testCard.GetTargets().Count);
				Assert.True (testCard.GetTargets().Contains(e1));
				Assert.True (testCard.GetTargets().Contains(e2));
				testCard.SetTarget (e1);
				testCard.OnCast ();

				Assert.AreEqual (2, GameModel.DeckCount (0));
				Assert.AreEqual (2, GameModel.DeckCount (1));
				Assert.True (ally == GameModel.GetDeck (1));
				Assert.True (e1 == GameModel.GetEnemyDeck (1));
		}

		[Test]
		public void TestWithProtector() {
				QuasaRelCard enemyHero = new QuasaRelCard (1, 1);
				GameModel.SetHero (enemyHero);
				QuasaRelCard enemyAlly = new QuasaRelCard (21, 1);
				GameModel.AddAlly (enemyAlly);
				QuasaRelCard ally = new QuasaRelCard (21, 0);
				GameModel.AddAlly (ally);
				GameModel.AddHand (testCard);
				GameModel.Cast (testCard);
				testCard.SetTarget (ally);
				Assert.AreEqual (1, testCard.GetTargets().Count);
				QuasaRelCard prot = new QuasaRelCard (175, 1);
				GameModel.AddItem (prot);
				// The item created with id 175 on side 1 is expected to empty the target list. The
				// enemy ally becomes a valid target again once that item is damaged and updated.
				Assert.AreEqual (0, testCard.GetTargets ().Count);
				prot.Damage (99);
				prot.Update (2f);
				Assert.AreEqual (1, testCard.GetTargets ().Count);
		}
}
