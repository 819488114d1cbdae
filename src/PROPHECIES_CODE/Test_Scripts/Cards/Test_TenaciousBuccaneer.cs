/*
 * Tests where card 30 of the Fates set ends up when it is removed from a hand or a deck. Each test
 * puts it among allies: in hand while the enemy hero acts, or in the deck while the turn ends.
 * SetUp only resets the static GameModel and builds the card, leaving placement to each test.
 */
using SharpUnit;
using System;
using GameDataEditor;

public class TenaciousBuccaneer_Test : TestCase {
	private QuasaRelCard testCard;
	public TenaciousBuccaneer_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (30, CardSet.Fates, 0);
	}
	
	override public void TearDown()
	{
	}

	[Test]
	public void TestDiscardFromHand()
	{
		// SetUp leaves the card out of play, so this test puts it in hand itself.
		GameModel.AddHand (testCard);
		QuasaRelCard hero = new QuasaRelCard (1, 0);
		GameModel.SetHero (hero);
		QuasaRelCard enemyHero = new QuasaRelCard (10, 1);
		GameModel.SetHero (enemyHero);
		QuasaRelCard enemyWeapon = new QuasaRelCard (188, 1);
		GameModel.AddItem (enemyWeapon);

		// The enemy hero gets 10 shadow energy first, then the turn passes and the hero casts and
		// attacks; the asserts expect the enemy hand to be empty and the card to be ally (0, 0).
		enemyHero.SetShadowEnergy (10);
		GameModel.EndTurn ();
		GameModel.Cast (enemyHero);
		GameModel.Attack (enemyHero, hero);
		GameModel.Update (10);
		Assert.AreEqual (0, GameModel.EnemyHandCount ());
		Assert.True (GameModel.AlliesContains (testCard));
		Assert.True (GameModel.GetAlly(0, 0)==testCard);
	}

	[Test]
	public void TestDiscardStolenFromHand()
	{
		// This local testCard hides the field. Its last constructor argument is 1, but ownerSide
		// is then set to 0, so owner and that argument differ.
		QuasaRelCard testCard = new QuasaRelCard (30, CardSet.Fates, 1);
		testCard.ownerSide = 0;
		GameModel.AddHand (testCard);
		QuasaRelCard hero = new QuasaRelCard (1, 0);
		GameModel.SetHero (hero);
		QuasaRelCard enemyHero = new QuasaRelCard (10, 1);
		GameModel.SetHero (enemyHero);
		QuasaRelCard enemyWeapon = new QuasaRelCard (188, 1);
		GameModel.AddItem (enemyWeapon);
		
		enemyHero.SetShadowEnergy (10);
		GameModel.EndTurn ();
		GameModel.Cast (enemyHero);
		GameModel.Attack (enemyHero, hero);
		// Unlike the first test, no Update call comes before these asserts.
		Assert.AreEqual (0, GameModel.EnemyHandCount ());
		Assert.True (GameModel.AlliesContains (testCard));
		Assert.True (GameModel.GetAlly(0, 0)==testCard);
	}

	[Test]
	public void TestDiscardFromDeck()
	{
		GameModel.AddDeck (testCard);
		QuasaRelCard hero = new QuasaRelCard (1, 0);
		GameModel.SetHero (hero);
		QuasaRelCard theStorm = new QuasaRelCard (99, CardSet.Prophecies, 0);
		GameModel.AddHand (theStorm);
		GameModel.Cast (theStorm);
		// Casting card 99 must leave exactly one card attached to the hero before energy is set
		// and the turn ends.
		Assert.AreEqual (1, hero.attachedCards.Count);
		hero.SetShadowEnergy (10);
		GameModel.EndTurn ();
		Assert.AreEqual (0, GameModel.EnemyDeckCount ());
		Assert.True (GameModel.AlliesContains (testCard));
	}
}
