/*
 * Checks two effects of the card under test. Unlike another ally cast on the same turn, it can
 * attack right away. Casting it while an item is in play removes that item and takes one shadow
 * energy from the hero.
 */
using UnityEngine;

using SharpUnit;

public class LightningHunterCard_Test : TestCase {
		private QuasaRelCard testCard;

		public LightningHunterCard_Test() {
		}

		public override void SetUp() {
				GameModel.model = new GameModel ();
				testCard = new QuasaRelCard (87, CardSet.Prophecies, 0);
		}

		public override void TearDown() {
		}

		[Test]
		public void TestSummoned() {
				GameModel.SetHero (new QuasaRelCard (1, 0));
				QuasaRelCard ally = new QuasaRelCard (21, 1);
				GameModel.AddAlly (ally);
				QuasaRelCard ally2 = new QuasaRelCard (21, 0);
				GameModel.AddHand (ally2);
				GameModel.Cast (ally2);
				Assert.True (GameModel.AlliesContains(ally2));
				// ally2 is the baseline: a freshly cast ally without this effect is expected to be
				// unable to attack yet.
				Assert.False (ally2.CanAttack ());
				GameModel.AddHand (testCard);
				GameModel.Cast (testCard);
				Assert.True (GameModel.AlliesContains(testCard));
				Assert.True (testCard.CanAttack ());
		}

		[Test]
		public void TestItemDestroyed() {
				QuasaRelCard hero = new QuasaRelCard (1, 0);
				GameModel.SetHero (hero);
				hero.shadowEnergy = 10;
				QuasaRelCard item2 = new QuasaRelCard (61, 0);
				int shadow = hero.shadowEnergy;
				GameModel.AddItem (item2);
				GameModel.AddHand (testCard);
				GameModel.Cast (testCard);
				Assert.AreEqual (0, GameModel.ItemsCount ());
				Assert.AreEqual (shadow - 1, hero.shadowEnergy);
		}
}
