/*
 * Tests an ability aimed at graveyard cards. One test checks how much mana the ability consumes
 * after the card has stayed in play through a turn cycle. The other checks which graveyard cards
 * are offered as targets, that the chosen card moves from graveyard to deck after its Update, and
 * how the hero's health changes.
 */
using UnityEngine;

using SharpUnit;
using System.Collections.Generic;

public class InfinityCoreCard_Test : TestCase {
		private QuasaRelCard testCard;

		public InfinityCoreCard_Test() {
		}

		public override void SetUp() {
				GameModel.model = new GameModel ();
				testCard = new QuasaRelCard (92, CardSet.Prophecies, 0);
				// Heroes are set for both sides, 0 and 1, before each test; tests may then replace
				// the hero for side 0.
				GameModel.SetHero (new QuasaRelCard (1, 0));
				GameModel.SetHero (new QuasaRelCard (1, 1));
				
		}

		public override void TearDown() {
		}

		[Test]
		public void TestCostResource() {
				GameModel.SetCurSide (0);
				QuasaRelCard top = new QuasaRelCard (26, 0);
				QuasaRelCard right = new QuasaRelCard (26, 0);
				QuasaRelCard left = new QuasaRelCard (26, 0);
				QuasaRelCard bottom = new QuasaRelCard (26, 0);
				GameModel.AddResource (top);
				GameModel.AddResource (right);
				GameModel.AddResource (left);
				GameModel.AddResource (bottom);

				QuasaRelCard hero = new QuasaRelCard (7, 0);
				GameModel.SetHero (hero);

				QuasaRelCard valnotec = new QuasaRelCard (22, 0);
				GameModel.AddGraveyard (valnotec);
				GameModel.AddHand (testCard);
				GameModel.Cast (testCard);
				// Two EndTurn calls pass play to the other side and back before the ability is
				// used.
				GameModel.EndTurn ();
				GameModel.EndTurn ();

				Assert.AreEqual (4, GameModel.ResourcesCount ());
				GameModel.UpdateAvailableMana ();
				Assert.AreEqual (4, GameModel.availableMana);
				GameModel.Cast (testCard);
				testCard.SetTarget (valnotec);
				testCard.OnUseAbility ();
				GameModel.UpdateAvailableMana ();
				// Available mana drops from 4 to 2, so the ability is expected to cost 2.
				Assert.AreEqual (2, GameModel.availableMana);
		}

		[Test]
		public void TestUse() {
				QuasaRelCard hero = new QuasaRelCard (7, 0);
				GameModel.SetHero (hero);
				hero.curHealth = 10;
				QuasaRelCard w1 = new QuasaRelCard (65, 0);
				QuasaRelCard w2 = new QuasaRelCard (67, 0);
				QuasaRelCard w3 = new QuasaRelCard (85, 0);
				GameModel.AddDeck (w1);
				GameModel.AddDeck (w2);
				GameModel.AddDeck (w3);
				List<int> check = new List<int> ();
				check.Add (65);
				check.Add (67);
				check.Add (85);

				QuasaRelCard valnotec = new QuasaRelCard (22, 0);
				QuasaRelCard valnotec2 = new QuasaRelCard (44, 0);
				GameModel.AddGraveyard (valnotec);
				GameModel.AddGraveyard (valnotec2);

				QuasaRelCard e1 = new QuasaRelCard (66, 0);
				QuasaRelCard e2 = new QuasaRelCard (85, 0);
				GameModel.AddGraveyard (e1);
				GameModel.AddGraveyard (e2);

				GameModel.SetCurSide (0);
				GameModel.AddHand (testCard);
				GameModel.Cast (testCard);

				// Only valnotec and valnotec2 are expected as targets; e1 and e2 are also in the
				// graveyard but are not offered.
				Assert.AreEqual (2, testCard.GetAbilityTargets().Count);
				Assert.True (testCard.GetAbilityTargets().Contains(valnotec));
				Assert.True (testCard.GetAbilityTargets().Contains(valnotec2));

				GameModel.Cast (testCard);
				testCard.SetTarget (valnotec2);
				testCard.OnUseAbility ();
				valnotec2.Update (5f);
				Assert.False (GameModel.GraveyardContains (valnotec2));
				Assert.True (GameModel.DeckContains (valnotec2));

				// Health is set to 10 above, and the test expects 12 after the ability resolves.
				Assert.AreEqual (12, hero.curHealth);
		}
}
