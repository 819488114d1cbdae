/*
 * Tests the ability of the card under test against an enemy ally and an enemy item. Each target is
 * expected to be destroyed once the Update calls run. In the ally case, the card itself is
 * expected to reach the graveyard only after the next EndTurn.
 */
using UnityEngine;

using SharpUnit;

public class ex086_Test : TestCase {
		private QuasaRelCard testCard;

		public ex086_Test() {
		}

		public override void SetUp() {
				GameModel.model = new GameModel ();
				testCard = new QuasaRelCard (86, CardSet.Prophecies, 0);
		}

		public override void TearDown() {
		}

		[Test]
		public void TestAllyDestroyed() {
				QuasaRelCard ally = new QuasaRelCard (21, 1);
				ally.curHealth = 10;
				GameModel.AddAlly (testCard);
				GameModel.AddAlly (ally);
				testCard.SetTarget (ally);
				testCard.OnUseAbility ();
				// Update is called on both cards so pending destruction is processed before the
				// graveyard checks.
				testCard.Update (5f);
				ally.Update (5f);
				Assert.False (GameModel.GraveyardContains (testCard));
				Assert.True (GameModel.GraveyardContains (ally));
				GameModel.EndTurn();
				testCard.Update(5f);
				Assert.True (GameModel.GraveyardContains (testCard));
		}

		[Test]
		public void TestItemDestroyed() {
				QuasaRelCard item = new QuasaRelCard (63, 1);

				GameModel.AddAlly (testCard);
				GameModel.AddItem (item);

				testCard.SetTarget (item);
				testCard.OnUseAbility ();

				testCard.Update (5f);
				item.Update (5f);

				Assert.AreEqual (0, GameModel.EnemyItemsCount());
		}
}
