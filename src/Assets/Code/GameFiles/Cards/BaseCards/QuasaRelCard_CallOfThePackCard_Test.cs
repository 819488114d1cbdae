/*
 * Checks the card under test against a fresh GameModel. It is cast from a hand backed by six
 * resources. Its ability is then aimed at a hand card, and the test checks which cards qualify as
 * targets, that the chosen card joins the allies, and that available mana is unchanged afterwards.
 */
using UnityEngine;

using SharpUnit;

public class CallOfThePackCard_Test : TestCase {
		private QuasaRelCard testCard;

		public CallOfThePackCard_Test() {
		}

		public override void SetUp() {
				// Each test replaces the shared static model, so cards and counts from another
				// test are not carried over.
				GameModel.model = new GameModel ();
				testCard = new QuasaRelCard (88, CardSet.Prophecies, 0);
		}

		public override void TearDown() {
		}

		[Test]
		public void TestCostReduction() {
				QuasaRelCard hero = new QuasaRelCard (1, 0);
				GameModel.SetHero (hero);

				GameModel.AddResource (new QuasaRelCard (21, 0));
				GameModel.AddResource (new QuasaRelCard (21, 0));
				GameModel.AddResource (new QuasaRelCard (21, 0));
				GameModel.AddResource (new QuasaRelCard (21, 0));
				GameModel.AddResource (new QuasaRelCard (21, 0));
				GameModel.AddResource (new QuasaRelCard (21, 0));
				GameModel.UpdateAvailableMana ();

				GameModel.AddHand (testCard);
				GameModel.Cast (testCard);
				GameModel.UpdateAvailableMana ();
				// The test starts with six resources and expects 3 mana to remain, so the cast is
				// expected to cost 3.
				Assert.AreEqual (3, GameModel.availableMana);

				QuasaRelCard valnotec = new QuasaRelCard (21, 0);
				GameModel.AddHand (valnotec);
				QuasaRelCard valnotec2 = new QuasaRelCard (49, 0);
				GameModel.AddHand (valnotec2);

				// Only the card created with id 49 is expected as a target; the card created with
				// id 21 is excluded.
				Assert.AreEqual (1, testCard.GetAbilityTargets ().Count);
				Assert.True (testCard.GetAbilityTargets().Contains(valnotec2));
				Assert.False (testCard.GetAbilityTargets().Contains(valnotec));

				GameModel.Cast (testCard);
				testCard.SetTarget (valnotec2);
				testCard.OnUseAbility ();

				GameModel.UpdateAvailableMana ();
				// Mana is still 3 after the ability puts valnotec2 into play, so neither the
				// ability nor that summon is expected to cost anything.
				Assert.AreEqual (3, GameModel.availableMana);
				Assert.True (GameModel.AlliesContains(valnotec2));
		}
}
