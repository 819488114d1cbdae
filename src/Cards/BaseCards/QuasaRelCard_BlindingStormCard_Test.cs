/*
 * Tests the card under test across an enemy turn. Two allies on side 0 are given 20 health and the
 * card is cast. After the turn passes and side 1 casts another card, valnotec2 is expected to have
 * lost 5 health and valnotec, which has stealth, to end 2 higher.
 */
using UnityEngine;

using SharpUnit;

public class BlindingStormCard_Test : TestCase {
		private QuasaRelCard testCard;

		public BlindingStormCard_Test() {
		}

		public override void SetUp() {
				GameModel.model = new GameModel ();
				testCard = new QuasaRelCard (89, CardSet.Prophecies, 0);
		}

		public override void TearDown() {
		}

		[Test]
		public void SampleTest() {
				QuasaRelCard hero = new QuasaRelCard (5, 0);
				GameModel.SetHero (hero);
				QuasaRelCard hero2 = new QuasaRelCard (5, 1);
				GameModel.SetHero (hero2);
				QuasaRelCard valnotec = new QuasaRelCard (29, 0);
				GameModel.AddAlly (valnotec);
				// All three health fields are raised so the later damage is measured from a known
				// value of 20.
				valnotec.curHealth = 20;
				valnotec.maxHealth = 20;
				valnotec.baseHealth = 20;
				Assert.True (GameModel.CheckHasStealth (valnotec));
				QuasaRelCard valnotec2 = new QuasaRelCard (22, 0);
				GameModel.AddAlly (valnotec2);
				valnotec2.curHealth = 20;
				valnotec2.maxHealth = 20;
				valnotec2.baseHealth = 20;

				GameModel.AddHand (testCard);
				GameModel.Cast (testCard);
				GameModel.Update (5f);

				GameModel.EndTurn ();
				QuasaRelCard elemental = new QuasaRelCard (78, 1);
				GameModel.AddHand (elemental);
				GameModel.Cast (elemental);

				Assert.AreEqual (valnotec.maxHealth-5+2, valnotec.curHealth);
				Assert.AreEqual (valnotec2.maxHealth-5, valnotec2.curHealth);
		}
}
