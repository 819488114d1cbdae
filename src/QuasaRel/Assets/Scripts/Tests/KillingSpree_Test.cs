/*
 * Tests that the card built from number 37 cannot be cast until an enemy card reaches the
 * graveyard, and that casting it afterwards clears the hero's exhaustion. Each test sets a side-0
 * hero, casts annoyingCaster and adds side-1 allies. It then puts the card in hand, kills one ally
 * by attacking it and casts the card.
 */
using UnityEngine;
using SharpUnit;

public class KillingSpree_Test : TestCase {

	private QuasaRelCard testCard;

	public KillingSpree_Test() {}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(37, CardSet.Prophecies, 0);
	}

	public override void TearDown () {}

	[Test]
	public void TestUse() {
		QuasaRelCard testHero = new QuasaRelCard(3, 0);
		GameModel.SetHero(testHero);

		QuasaRelCard annoyingCaster = new QuasaRelCard(185, 0);
		GameModel.AddHand(annoyingCaster);
		GameModel.Cast(annoyingCaster);

		QuasaRelCard target1 = new QuasaRelCard(47, 1);
		QuasaRelCard target2 = new QuasaRelCard(47, 1);
		QuasaRelCard target3 = new QuasaRelCard(47, 1);
		// Only target1 is attacked; the other two copies stay on the board.
		GameModel.AddAlly(target1);
		GameModel.AddAlly(target2);
		GameModel.AddAlly(target3);

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);

		// Baseline: while the enemy graveyard is empty, the card must not be castable.
		Assert.False(testCard.CanCast());
		Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
		GameModel.Attack(testHero, target1);
		testHero.Update(5);
		target1.Update(5);
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.True(GameModel.GraveyardContains(target1));
		Assert.True(testCard.CanCast());
		// The attack leaves the hero fully exhausted, the state the cast below must undo.
		Assert.True(testHero.isFullyExhausted);

		GameModel.Cast(testCard);
		Assert.False(testHero.isEffectivelyExhausted());
		Assert.False(testHero.isFullyExhausted);
	}

	[Test]
	public void TestWithLogansAbility() {
		QuasaRelCard testHero = new QuasaRelCard(12, 0);
		GameModel.SetHero(testHero);

		QuasaRelCard annoyingCaster = new QuasaRelCard(185, 0);
		GameModel.AddHand(annoyingCaster);
		GameModel.Cast(annoyingCaster);
		// Unlike TestUse, the hero itself is also cast before the attack, and no exhaustion check
		// is made between the attack and the cast.
		GameModel.Cast(testHero);

		QuasaRelCard target1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target1);

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);

		Assert.False(testCard.CanCast());
		Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
		GameModel.Attack(testHero, target1);
		testHero.Update(5);
		target1.Update(5);
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.True(GameModel.GraveyardContains(target1));
		Assert.True(testCard.CanCast());

		GameModel.Cast(testCard);
		Assert.False(testHero.isEffectivelyExhausted());
		Assert.False(testHero.isFullyExhausted);
	}
}
