/*
 * Tests for the card built from number 34, which is aimed at an item with SetTarget and started
 * with OnCast. TestUse first shows an item destroyed by the card numbered 64 without it. It then
 * shows a targeted item gaining one durability and surviving the same destroy effect. The other
 * tests check that an attached copy stops a second armor from being cast and stays attached after
 * a combat.
 */
using UnityEngine;
using System;
using SharpUnit;

public class LythiteCoating_Test : TestCase {

	private QuasaRelCard testCard;

	public LythiteCoating_Test () {}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(34, CardSet.Prophecies, 0);
	}

	public override void TearDown () {}

	[Test]
	public void TestUse () {
		QuasaRelCard armorUser = new QuasaRelCard(44, 1);
		GameModel.AddAlly(armorUser);

		GameModel.SetCurSide(0);

		QuasaRelCard testHero = new QuasaRelCard(3, 0);
		GameModel.SetHero(testHero);

		QuasaRelCard item = new QuasaRelCard(163, 0);
		GameModel.AddHand(item);
		GameModel.Cast(item);

		GameModel.EndTurn();

		// The destroy card is never cast through GameModel; SetTarget then OnCast apply its effect
		// directly, and item.Update(5) runs before the graveyard is checked.
		QuasaRelCard destroyItemsCard = new QuasaRelCard(64, 1);
		destroyItemsCard.SetTarget(item);
		destroyItemsCard.OnCast();
		item.Update(5);
		Assert.True(GameModel.GraveyardContains(item));

		GameModel.Attack(armorUser, testHero);
		armorUser.Update(5);
		testHero.Update(5);
		// With the item gone, armorUser's attack is expected to cost the hero exactly 1 health.
		Assert.AreEqual(testHero.maxHealth - 1, testHero.curHealth);

		GameModel.EndTurn();

		QuasaRelCard item2 = new QuasaRelCard(163, 0);
		GameModel.AddHand(item2);
		GameModel.Cast(item2);
		// Durability is read after casting, so the +1 below measures only the effect of testCard.
		int initialDurability = item2.durability;

		testCard.SetTarget(item2);
		testCard.OnCast();
		testHero.Update(5);
		testCard.Update(5);
		Assert.AreEqual(initialDurability + 1, item2.durability);

		GameModel.EndTurn();

		destroyItemsCard = new QuasaRelCard(64, 1);
		destroyItemsCard.SetTarget(item2);
		destroyItemsCard.OnCast();
		item2.Update(5);
		Assert.False(GameModel.GraveyardContains(item2));
	}

	[Test]
	public void TestMultipleArmors () {
		GameModel.SetHero(new QuasaRelCard(1, 0));
		GameModel.SetHero(new QuasaRelCard(1, 1));

		QuasaRelCard armor = new QuasaRelCard(139, CardSet.Prophecies, 0);
		GameModel.AddHand(armor);
		GameModel.Cast(armor);

		QuasaRelCard armor2 = new QuasaRelCard(139, CardSet.Prophecies, 0);
		GameModel.AddHand(armor2);
		Assert.True(armor2.CanCast());

		GameModel.AddHand(testCard);
		// The card goes through Cast and then an explicit SetTarget and OnCast on armor;
		// afterwards armor must hold exactly one attached card.
		GameModel.Cast(testCard);
		testCard.SetTarget(armor);
		testCard.OnCast();
		Assert.AreEqual(1, armor.attachedCards.Count);
		Assert.False(armor2.CanCast());
	}

	[Test]
	public void TestWithRothemsVisage () {
		GameModel.SetHero(new QuasaRelCard(1, 0));
		GameModel.SetHero(new QuasaRelCard(1, 1));

		QuasaRelCard armor = new QuasaRelCard(139, CardSet.Prophecies, 0);
		GameModel.AddHand(armor);
		GameModel.Cast(armor);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(armor);
		testCard.OnCast();
		Assert.AreEqual(1, armor.attachedCards.Count);

		QuasaRelCard target = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target);
		target.curHealth = 1;

		QuasaRelCard rath = new QuasaRelCard(21, 0);
		GameModel.AddAlly(rath);

		GameModel.Attack(rath, target);
		// Combat here is advanced by two GameModel.Update(2) calls instead of per-card Update
		// calls.
		GameModel.Update(2);
		GameModel.Update(2);

		Assert.AreEqual(1, armor.attachedCards.Count);
		Assert.False(GameModel.GraveyardContains(testCard));
	}
}
