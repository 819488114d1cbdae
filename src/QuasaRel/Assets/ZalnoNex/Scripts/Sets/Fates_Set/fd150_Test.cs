/*
 * Tests Fates card 150 cast by side 1 at the player's hero, with both heroes starting at 30
 * health. With an empty player deck, health drops to 25. With a card in the deck, health stays at
 * 30. Casting card 97 on the hero first leaves health at 30, and the later cast still drops it to
 * 25.
 */
using UnityEngine;
using SharpUnit;

public class sf150_Test : TestCase 
{
	private QuasaRelCard testCard;

	public sf150_Test()
	{
	}

	/// <summary>
	/// Shared by the setup and the number check, so both refer to the same card.
	/// </summary>
	private static int CARD_NUMBER = 150;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Fates, 0);
	}
	
	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestWithEmptyDeck()
	{
		QuasaRelCard playerHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(playerHero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
		Assert.AreEqual(30, playerHero.curHealth);

		// Ends the turn before side 1's copy of card 150 is cast.
		GameModel.EndTurn();

		QuasaRelCard castCard = new QuasaRelCard(150, CardSet.Fates, 1);
		GameModel.AddHand(castCard);
		castCard.SetTarget(playerHero);
		castCard.OnCast();
		// Damage of 5 is expected only when the player's deck is empty.
		Assert.AreEqual(25, playerHero.curHealth);
	}

	[Test]
	public void TestWithoutEmptyDeck()
	{
		QuasaRelCard playerHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(playerHero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
		Assert.AreEqual(30, playerHero.curHealth);

		QuasaRelCard deckCard = new QuasaRelCard(97, 0);
		// A single deck card is enough to switch off the damage checked below.
		GameModel.AddDeck(deckCard);

		GameModel.EndTurn();

		QuasaRelCard castCard = new QuasaRelCard(150, CardSet.Fates, 1);
		GameModel.AddHand(castCard);
		castCard.SetTarget(playerHero);
		castCard.OnCast();
		Assert.AreEqual(30, playerHero.curHealth);
	}

	[Test]
	public void TestWithHolyShieldAndEmptyDeck()
	{
		QuasaRelCard playerHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(playerHero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

		QuasaRelCard shieldCard = new QuasaRelCard(97, 0);
		GameModel.AddHand(shieldCard);
		shieldCard.SetTarget(playerHero);
		shieldCard.OnCast();
		Assert.AreEqual(30, playerHero.curHealth);

		GameModel.EndTurn();

		QuasaRelCard castCard = new QuasaRelCard(150, CardSet.Fates, 1);
		GameModel.AddHand(castCard);
		castCard.SetTarget(playerHero);
		castCard.OnCast();
		Assert.AreEqual(25, playerHero.curHealth);
	}
}
