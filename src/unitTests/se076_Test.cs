/*
 * Tests card 76. SetUp replaces the shared static GameModel.model before each test, so every
 * static GameModel call in a test works on a fresh game. It also builds the card under test for
 * side 0. The tests set up deck, hand and mana through GameModel, then check CanCast,
 * CanUseAbility, hand size and hero health.
 */
using SharpUnit;
using UnityEngine;

public class se076_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 76;
	
	public override void SetUp()
	{
		// Without this reset, decks, hands and mana left over from an earlier test would carry
		// into the next one, because GameModel is static.
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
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
	public void TestUseAbility()
	{
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		// Nine copies go into the deck and five are drawn, which leaves four in the deck while the
		// ability is used.
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.Draw(GameModel.CurSide());
		GameModel.AddHand(testCard);
		GameModel.availableMana = 5;
		Assert.True(testCard.CanCast());
		testCard.OnCast();
		GameModel.RemoveHand(testCard);
		
		Assert.True(testCard.CanUseAbility());
		testCard.OnUseAbility();
		// Clearing the exhausted flag lets the ability be used again in the same test, so the
		// second use can be checked.
		testCard.SetAbilityExhausted(false);
		
		Assert.False(GameModel.GetHand(1).CanCast());
		Assert.True(testCard.CanUseAbility());
		testCard.OnUseAbility();
		testCard.SetAbilityExhausted(false);
		
		// After two uses the ability can't be used a third time, even though the exhausted flag
		// was just cleared.
		Assert.False(testCard.CanUseAbility());
	}

	[Test]
	public void TestWithEmptyDeck()
	{
		QuasaRelCard card = new QuasaRelCard(1, 0);
		GameModel.SetHero(card);
		GameModel.AddDeck(new QuasaRelCard(76, 0));
		GameModel.Draw(GameModel.CurSide());
		
		GameModel.AddHand(testCard);
		GameModel.availableMana = 5;
		Assert.True(testCard.CanCast());
		testCard.OnCast();
		GameModel.RemoveHand(testCard);
		
		Assert.AreEqual(30, card.curHealth);
		
		Assert.True(testCard.CanUseAbility());
		testCard.OnUseAbility();
		
		// Using the ability takes the hero from 30 to 29 health, and the hand ends with one card.
		Assert.AreEqual(29, card.curHealth);
		Assert.AreEqual(1, GameModel.HandCount());
	}

	
}
