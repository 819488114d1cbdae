/*
 * Tests for the card built from number 39. TestUseInCombat checks that it deals 2 extra damage to
 * an ally but not to a hero. TestHaste checks when isEffectivelyExhausted is true, depending on
 * which side-1 cards have gone through AddAlly or AddHand.
 */
using UnityEngine;
using SharpUnit;

public class WildBerserker_Test : TestCase {

	private QuasaRelCard testCard;

	public WildBerserker_Test () {}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(39, CardSet.Prophecies, 0);
	}

	public override void TearDown () {}

	[Test]
	public void TestUseInCombat () {
		GameModel.AddAlly(testCard);

		QuasaRelCard target = new QuasaRelCard(45, 1);
		GameModel.AddAlly(target);
		// The target is fixed at 10 health and 0 attack, so the expected value below depends only
		// on testCard.attack.
		target.maxHealth = 10;
		target.curHealth = 10;
		target.baseAttack = 0;
		target.attack = 0;

		GameModel.Attack(testCard, target);
		target.Update(5);
		testCard.Update(5);

		// For example, with attack 4 the target is expected to drop from 10 to 4.
		Assert.AreEqual(target.maxHealth - testCard.attack - 2, target.curHealth);

		QuasaRelCard testHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(testHero);

		GameModel.Attack(testCard, testHero);
		testHero.Update(5);
		Assert.AreEqual(testHero.maxHealth - testCard.attack, testHero.curHealth);
	}

	[Test]
	public void TestHaste () {
		QuasaRelCard target = new QuasaRelCard(42, 1);
		GameModel.AddAlly(target);

		GameModel.SetCurSide(0);
		GameModel.AddAlly(testCard);

		Assert.True(testCard.isEffectivelyExhausted());

		QuasaRelCard target2 = new QuasaRelCard(44, 1);
		QuasaRelCard champagne = new QuasaRelCard(47, 1);
		GameModel.AddAlly(target2);
		GameModel.AddAlly(champagne);

		// With the cards numbered 44 and 47 as side-1 allies, the card is not exhausted; passing
		// champagne to AddHand restores exhaustion, while passing target2 does not.
		Assert.False(testCard.isEffectivelyExhausted());

		GameModel.AddHand(target2);
		Assert.False(testCard.isEffectivelyExhausted());
		GameModel.AddHand(champagne);
		Assert.True(testCard.isEffectivelyExhausted());

		QuasaRelCard heightenSense = new QuasaRelCard(5, CardSet.Prophecies, 1);
		// While heightenSense is an ally, even re-adding champagne leaves the card exhausted,
		// until heightenSense goes through AddHand.
		GameModel.AddAlly(heightenSense);
		Assert.True(testCard.isEffectivelyExhausted());
		GameModel.AddAlly(champagne);
		Assert.True(testCard.isEffectivelyExhausted());
		GameModel.AddHand(heightenSense);
		Assert.False(testCard.isEffectivelyExhausted());

		GameModel.EndTurn();
		GameModel.AddAlly(target2);
		GameModel.EndTurn();

		QuasaRelCard testCard2 = new QuasaRelCard(39, CardSet.Prophecies, 0);
		GameModel.AddAlly(testCard2);
		Assert.False(testCard2.isEffectivelyExhausted());
	}
}
