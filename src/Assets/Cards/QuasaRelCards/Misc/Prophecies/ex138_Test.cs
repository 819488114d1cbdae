/*
 * Checks card 138's ability on an ally of side 0. Afterwards an enemy ally's attack leaves the
 * ally's health unchanged. The enemy hero, card 13, still takes 2 off it with its own ability.
 */
using UnityEngine;
using SharpUnit;

public class ex138_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex138_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(138, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestTargetTakeNoDamage () {
		GameModel.SetHero(new QuasaRelCard(7, 0));
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		QuasaRelCard card0 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card0);
		int origHealth = card0.curHealth;
		testCard.SetTarget(card0);
		testCard.OnUseAbility();
		QuasaRelCard card1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card1);
		// The attack is made without changing the current side, and the check expects no damage at
		// all.
		GameModel.Attack(card1, card0);
		Assert.AreEqual(origHealth, card0.curHealth);
	}
	
	[Test]
	public void TestWithBanebow () {
		GameModel.SetHero(new QuasaRelCard(1, 0));
		QuasaRelCard enemHero = new QuasaRelCard(13, 1);
		GameModel.SetHero(enemHero);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		QuasaRelCard card0 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card0);
		testCard.SetTarget(card0);
		testCard.OnUseAbility();
		// The enemy hero gets shadowEnergy 10 before it is cast and used on card0. The expected
		// health is maxHealth-2, so a maxHealth of 5 ends at 3; this damage gets through where the
		// ally's attack did not.
		enemHero.shadowEnergy = 10;
		GameModel.Cast(enemHero);
		enemHero.SetTarget(card0);
		enemHero.OnUseAbility();
		Assert.AreEqual(card0.maxHealth-2, card0.curHealth);
	}
}
