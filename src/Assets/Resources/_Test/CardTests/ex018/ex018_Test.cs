/*
 * Tests the id-18 card's combat damage reduction. An attack by the id-22 ally leaves its health
 * unchanged, and it still ends up in the graveyard when the attacker carries an attached id-115
 * card.
 */
using UnityEngine;

public class ex018_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex018_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(18, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}

	///////////////////
	// PASSIVE TESTS //
	///////////////////

	[SharpUnit.Test]
	public void TestReduceDamage() {
		GameModel.AddAlly(testCard);
		int prevHealth = testCard.curHealth;
		QuasaRelCard card2 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(card2);
		GameModel.Attack(card2, testCard);
		SharpUnit.Assert.AreEqual(prevHealth, testCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithAuraOfRetribution() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card2);
		// Side 1 is made current before its card is cast and targeted on card2.
		GameModel.SetCurSide(1);
		QuasaRelCard card3 = new QuasaRelCard(115, CardSet.Prophecies, 1);
		GameModel.AddHand(card3);
		GameModel.Cast(card3);
		card3.SetTarget(card2);
		card3.OnCast();

		// One attached card confirms the cast landed on card2 before the attack.
		SharpUnit.Assert.AreEqual(1, card2.attachedCards.Count);
		GameModel.Attack(card2, testCard);
		testCard.Update(5);
		SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
	}

}
