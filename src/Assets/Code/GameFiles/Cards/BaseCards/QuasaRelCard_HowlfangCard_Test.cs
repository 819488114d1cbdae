/*
 * Checks the on-cast effect of the card under test. With two other cards in hand, targeting one of
 * them is expected to put both the card and its target among the allies and leave one card in
 * hand. The second test repeats this with an item in play and expects both cards to end up frozen.
 */
using UnityEngine;

using SharpUnit;

public class HowlfangCard_Test : TestCase {
		private QuasaRelCard testCard;

		public HowlfangCard_Test() {
		}

		public override void SetUp() {
				GameModel.model = new GameModel ();
				testCard = new QuasaRelCard (90, CardSet.Prophecies, 0);
		}

		public override void TearDown() {
		}

		[Test]
		public void TestAbility() {
				GameModel.AddHand (testCard);
				QuasaRelCard valnotec = new QuasaRelCard (49, 0);
				GameModel.AddHand (valnotec);
				QuasaRelCard valnotec2 = new QuasaRelCard (21, 0);
				GameModel.AddHand (valnotec2);
				GameModel.Cast (testCard);
				testCard.SetTarget (valnotec);
				// OnCast is called right after SetTarget, so the effect resolves with the chosen
				// target.
				testCard.OnCast ();

				Assert.AreEqual (2, GameModel.AlliesCount ());
				Assert.AreEqual (1, GameModel.HandCount ());
		}

		[Test]
		public void TestWithVoiceOfWinter() {
				GameModel.AddHand (testCard);
				QuasaRelCard valnotec = new QuasaRelCard (49, 0);
				GameModel.AddHand (valnotec);
				QuasaRelCard valnotec2 = new QuasaRelCard (21, 0);
				GameModel.AddHand (valnotec2);
				QuasaRelCard votw = new QuasaRelCard (190, 0);
				GameModel.AddItem (votw);

				GameModel.Cast (testCard);
				testCard.SetTarget (valnotec);
				testCard.OnCast ();

				Assert.AreEqual (2, GameModel.AlliesCount ());
				Assert.AreEqual (1, GameModel.HandCount ());
				Assert.True (testCard.frozenCountdown > 0);
				Assert.True (valnotec.frozenCountdown > 0);
		}
}
