/*
 * Tests the id-24 card's ability on an enemy ally. While the effect lasts, a plain attack on that
 * ally deals full damage, and after three EndTurn calls the same attack deals 1 less. A second
 * test shows that the id-30 ally stops hurting an ally that attacks the side-1 hero once it is
 * targeted.
 */
using UnityEngine;

public class ex024_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex024_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(24, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}

	///////////////////
	// PASSIVE TESTS //
	///////////////////

	[SharpUnit.Test]
	public void TestOnUseAbility() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card2);
		QuasaRelCard card3 = new QuasaRelCard(43, 1);
		GameModel.AddAlly(card3);
		GameModel.SetCurSide(0);
		testCard.SetTarget(card3);
		testCard.OnUseAbility();
		GameModel.Attack(card2, card3);
		// With card3's passive off, card2's attack lands in full.
		SharpUnit.Assert.AreEqual(card3.maxHealth - card2.attack, card3.curHealth);
		card2.curHealth = card2.maxHealth;
		card3.curHealth = card3.maxHealth;

		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();

		GameModel.Attack(card2, card3);
		// After three EndTurn calls, the expected health is 1 higher, so card3's passive is active
		// again.
		SharpUnit.Assert.AreEqual(card3.maxHealth - card2.attack + 1, card3.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithKairos() {
		GameModel.AddAlly(testCard);
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		QuasaRelCard card2 = new QuasaRelCard(30, CardSet.Prophecies, 1);
		GameModel.AddAlly(card2);
		QuasaRelCard card3 = new QuasaRelCard(45, 0);
		GameModel.AddAlly(card3);

		GameModel.Attack(card3, hero2);
		SharpUnit.Assert.AreEqual(card3.maxHealth - card2.attack, card3.curHealth);
		// Both cards are healed to full so the second attack starts from maxHealth.
		card3.Heal(100, hero1);
		card2.Heal(100, hero1);

		GameModel.Cast(testCard);
		testCard.SetTarget(card2);
		testCard.OnUseAbility();

		GameModel.Attack(card3, hero2);
		SharpUnit.Assert.AreEqual(card3.maxHealth, card3.curHealth);
	}

}
