/*
 * Tests card 38's effect on death: when an enemy ally attacks and kills it, its side draws two
 * cards. With three cards in the deck the hand gains 2 and 1 card stays in the deck. With one card
 * only 1 is drawn. With none, the hero loses 1 health for each missed draw. A card removed by card
 * 132 does not trigger the draw.
 */
using UnityEngine;
using SharpUnit;

public class se038_Test : TestCase
{
	private const int CARD_NUMBER = 38;

	private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(CARD_NUMBER);
	}

	public override void TearDown()
	{
		// Code to execute after the EACH test (i.e. cleanup code)
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOnKillWithAlotCardInDeck()
	{
		QuasaRelCard hero = new QuasaRelCard(2);
		QuasaRelCard card2 = new QuasaRelCard(21);
		QuasaRelCard card3 = new QuasaRelCard(22);
		QuasaRelCard card4 = new QuasaRelCard(23);
		GameModel.AddDeck(card2);
		GameModel.AddDeck(card3);
		GameModel.AddDeck(card4);
		GameModel.SetHero(hero);

		// Card 29 is placed on Player2's side, so its attack on testCard is an enemy attack.
		QuasaRelCard enemy = new QuasaRelCard(29, PlayerSide.Player2);
		GameModel.AddAlly(enemy);
		GameModel.AddAlly(testCard);

		Assert.AreEqual(3, GameModel.DeckCount());
		Assert.AreEqual(30, hero.curHealth);
		GameModel.Attack(enemy, testCard);
		// Update lets the death resolve before the hand and deck are counted.
		testCard.Update(3f);

		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
	}

	[Test]
	public void TestOnKillWithOneCardInDeck()
	{
		QuasaRelCard hero = new QuasaRelCard(2);
		QuasaRelCard card2 = new QuasaRelCard(21);
		GameModel.AddDeck(card2);
		QuasaRelCard enemy = new QuasaRelCard(29, PlayerSide.Player2);
		GameModel.AddAlly(enemy);
		GameModel.AddAlly(testCard);
		GameModel.SetHero(hero);

		Assert.AreEqual(1, GameModel.DeckCount());
		Assert.AreEqual(30, hero.curHealth);
		GameModel.Attack(enemy, testCard);
		testCard.Update(3f);

		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(0, GameModel.DeckCount());
	}

	[Test]
	public void TestOnKillWithNoCardInDeck()
	{
		QuasaRelCard hero = new QuasaRelCard(2);
		QuasaRelCard enemy = new QuasaRelCard(29, PlayerSide.Player2);
		GameModel.AddAlly(enemy);
		GameModel.AddAlly(testCard);
		GameModel.SetHero(hero);

		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(30, hero.curHealth);
		GameModel.Attack(enemy, testCard);
		testCard.Update(3f);
		// The hero is updated too, so the 2 health lost to the two empty draws shows as 28.
		hero.Update(3f);

		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(28, hero.curHealth); // lose 2 health, for 2 draws out of an empty deck
	}

	[Test]
	public void TestWithRetreat()
	{
		GameModel.AddAlly(testCard);

		QuasaRelCard retreat = new QuasaRelCard(132);
		GameModel.AddHand(retreat);
		GameModel.AddDeck(new QuasaRelCard(21));
		GameModel.AddDeck(new QuasaRelCard(21));

		retreat.SetTarget(testCard);
		// Removed this way, the card leaves the board and both deck cards stay untouched, so no
		// draw happens.
		retreat.OnCast();

		Assert.AreEqual(0, GameModel.AlliesCount());
		Assert.AreEqual(2, GameModel.DeckCount());
	}
}
