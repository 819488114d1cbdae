/*
 * Tests the id-20 card's attack target list against stealth, protector and several other id-based
 * enemies. Each list is compared with that of an ordinary side-0 id-21 ally, which should lack
 * what the tested card can reach. Every test starts from a new GameModel and calls
 * GetAttackTargets with false.
 */
using UnityEngine;
using System.Collections.Generic;

public class ex020_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex020_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(20, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}

	///////////////////
	// PASSIVE TESTS //
	///////////////////

	[SharpUnit.Test]
	public void TestIgnoreStealth() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(29, 1);// no ready, stealth
		GameModel.AddAlly(card2);
		List<QuasaRelCard> targets = GameModel.GetAttackTargets(testCard, false);
		// The stealthed ally is the only target, so stealth does not hide it from this card.
		SharpUnit.Assert.AreEqual(1, targets.Count);

		QuasaRelCard card3 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card3);
		targets = GameModel.GetAttackTargets(card3, false);
		// An ordinary ally on the same side gets no targets from that same board.
		SharpUnit.Assert.AreEqual(0, targets.Count);
	}

	[SharpUnit.Test]
	public void TestIgnoreProtector() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(40, 1);// protector
		GameModel.AddAlly(card2);
		QuasaRelCard card3 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card3);
		List<QuasaRelCard> targets = GameModel.GetAttackTargets(testCard, false);
		// Both enemy allies are targets, so the protector does not force this card to attack it
		// alone.
		SharpUnit.Assert.AreEqual(2, targets.Count);

		QuasaRelCard card4 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card4);
		targets = GameModel.GetAttackTargets(card4, false);
		// card4 gets only one of the two enemies, since protector rules still apply to it.
		SharpUnit.Assert.AreEqual(1, targets.Count);

	}

	[SharpUnit.Test]
	public void TestIgnoreStealthOnHero() {
		GameModel.AddAlly(testCard);
		testCard.MakeReadied();
		QuasaRelCard card2 = new QuasaRelCard(18, 1);
		GameModel.SetHero(card2);
		List<QuasaRelCard> targets = GameModel.GetAttackTargets(testCard, false);
		SharpUnit.Assert.AreEqual(1, targets.Count);

		GameModel.Cast(card2);
		targets = GameModel.GetAttackTargets(testCard, false);
		// After the hero is cast, the count stays 1 for this card, while the plain ally below gets
		// none.
		SharpUnit.Assert.AreEqual(1, targets.Count);
		
		QuasaRelCard card3 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card3);
		targets = GameModel.GetAttackTargets(card3, false);
		SharpUnit.Assert.AreEqual(0, targets.Count);
	}

	[SharpUnit.Test]
	public void TestAgentRex() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(80, CardSet.Prophecies, 1);
		GameModel.AddAlly(card2);
		List<QuasaRelCard> targets = GameModel.GetAttackTargets(testCard, false);
		// The same pattern holds for the id-80 and id-71 enemies: one target for this card and
		// none for card3.
		SharpUnit.Assert.AreEqual(1, targets.Count);
		
		QuasaRelCard card3 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card3);
		targets = GameModel.GetAttackTargets(card3, false);
		SharpUnit.Assert.AreEqual(0, targets.Count);
	}

	[SharpUnit.Test]
	public void TestWithNightOwl() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(71, CardSet.Prophecies, 1);
		GameModel.AddAlly(card2);
		List<QuasaRelCard> targets = GameModel.GetAttackTargets(testCard, false);
		SharpUnit.Assert.AreEqual(1, targets.Count);
		
		QuasaRelCard card3 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card3);
		targets = GameModel.GetAttackTargets(card3, false);
		SharpUnit.Assert.AreEqual(0, targets.Count);
	}

}
