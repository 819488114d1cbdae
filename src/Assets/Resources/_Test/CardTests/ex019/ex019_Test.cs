/*
 * Tests the id-19 card's attack bonus in three cases: after a hit, while a second card is in play
 * and after that card is destroyed, and when a hero attack brings it back from the graveyard with
 * two items present.
 */
using UnityEngine;

public class ex019_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex019_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(19, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}

	///////////////////
	// PASSIVE TESTS //
	///////////////////

	[SharpUnit.Test]
	public void TestAttackIncreaseByDamage() {
		GameModel.AddAlly(testCard);
		int prevAttack = testCard.attack;
		QuasaRelCard card2 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(card2);
		GameModel.Attack(card2, testCard);
		// Each point of damage taken adds one attack, so the gain equals card2.attack.
		SharpUnit.Assert.AreEqual(prevAttack + card2.attack, testCard.attack);
	}

	[SharpUnit.Test]
	public void TestWithShardOfPower() {
		GameModel.AddAlly(testCard);
		int prevAttack = testCard.attack;
		QuasaRelCard card2 = new QuasaRelCard(128, 0);
		GameModel.AddHand(card2);
		GameModel.Cast(card2);
		SharpUnit.Assert.AreEqual(prevAttack + 2, testCard.attack);
		card2.Damage(99);
		// Casting card2 gives +2 attack, and once card2 takes 99 damage the bonus is gone and
		// attack is back to its earlier value.
		SharpUnit.Assert.AreEqual(prevAttack, testCard.attack);
	}

	[SharpUnit.Test]
	public void TestWithBreastplateOfVitalityAndGhostmaker() {
		QuasaRelCard heroCard1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(heroCard1);
		QuasaRelCard heroCard2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(heroCard2);
		GameModel.AddGraveyard(testCard);
		QuasaRelCard card2 = new QuasaRelCard(134, CardSet.Prophecies, 0);
		GameModel.AddItem(card2);
		QuasaRelCard card3 = new QuasaRelCard(195, 0);
		GameModel.AddItem(card3);
		GameModel.Attack(heroCard1, heroCard2);
		// The hero attack with both items present is what moves the card from the graveyard into
		// the allies.
		SharpUnit.Assert.True(GameModel.AlliesContains(testCard));
		SharpUnit.Assert.AreEqual(3, testCard.curHealth);
		SharpUnit.Assert.AreEqual(2, testCard.attack);
	}

}
