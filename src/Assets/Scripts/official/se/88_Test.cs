/*
 * Checks card 88, which SetTarget and OnCast attach to a friendly ally. Each test attacks with
 * that ally and tracks damage dealt and taken, hand and deck counts, and hero health when the deck
 * is empty.
 */
using UnityEngine;

using SharpUnit;

public class se088_Test : TestCase
{
	private QuasaRelCard testCard;
    
    static int CARD_NUMBER = 88;
    public se088_Test()
    {
    }

	//called before every test
    public override void SetUp()
    {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

	//called after every test
    public override void TearDown()
    {
    }

	//simple test to make sure test framework works
	[Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
    public void TestUse()
    {
		GameModel.SetHero(new QuasaRelCard(1, 0));
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		QuasaRelCard enemyBigAlly = new QuasaRelCard(36, 1);
		GameModel.AddAlly(enemyBigAlly);

		QuasaRelCard friendlyAlly = new QuasaRelCard(25, 0);
		GameModel.AddAlly(friendlyAlly);
		
		QuasaRelCard deckCard1 = new QuasaRelCard(21, 0);
		GameModel.AddDeck(deckCard1);
		QuasaRelCard deckCard2 = new QuasaRelCard(26, 0);
		GameModel.AddDeck(deckCard2);
		QuasaRelCard deckCard3 = new QuasaRelCard(22, 0);
		GameModel.AddDeck(deckCard3);

		GameModel.SetCurSide(0);
		Assert.AreEqual(0, GameModel.HandCount());

		testCard.SetTarget(friendlyAlly);
		testCard.OnCast();
		// The attacker takes no damage back, the target loses exactly friendlyAlly.attack, and one
		// deck card is drawn into the empty hand.
		GameModel.Attack(friendlyAlly, enemyAlly);
		Assert.AreEqual(enemyAlly.maxHealth - friendlyAlly.attack, enemyAlly.curHealth);
		Assert.AreEqual(friendlyAlly.maxHealth, friendlyAlly.curHealth);
		Assert.AreEqual(1, GameModel.HandCount());
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		// The two EndTurn calls add one more card to the hand.
		Assert.AreEqual(2, GameModel.HandCount());
		
		// Attacking card 36 changes neither ally's health and draws nothing. Of the three deck
		// cards, one was drawn by the first attack and one across the EndTurns, which leaves 1 in
		// the deck.
		GameModel.Attack(friendlyAlly, enemyBigAlly);
		Assert.AreEqual(enemyBigAlly.maxHealth, enemyBigAlly.curHealth);
		Assert.AreEqual(friendlyAlly.maxHealth, friendlyAlly.curHealth);
		Assert.AreEqual(2, GameModel.HandCount());
		
		Assert.AreEqual(1, GameModel.DeckCount());
    }
    [Test]
    public void TestWithEmptyDeck()
    {
		QuasaRelCard enemyHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(enemyHero);
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemyAlly);

		QuasaRelCard friendlyAlly = new QuasaRelCard(25, 0);
		GameModel.AddAlly(friendlyAlly);

		GameModel.SetCurSide(0);
		Assert.AreEqual(0, GameModel.HandCount());

		testCard.SetTarget(friendlyAlly);
		testCard.OnCast();
		GameModel.Attack(friendlyAlly, enemyAlly);
		Assert.AreEqual(enemyAlly.maxHealth - friendlyAlly.attack, enemyAlly.curHealth);
		Assert.AreEqual(friendlyAlly.maxHealth, friendlyAlly.curHealth);
		// With an empty deck the attack draws nothing. Instead, the hero set here, built with side
		// argument 0, ends 1 below its maximum health.
		Assert.AreEqual(0, GameModel.HandCount());
		
		Assert.AreEqual(enemyHero.maxHealth-1, enemyHero.curHealth);
    }
	[Test]
    public void TestWithVioletThunderstorm()
    {
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

        QuasaRelCard castEffect = new QuasaRelCard(163, 1);
		GameModel.AddItem(castEffect);

		QuasaRelCard ourAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ourAlly);

		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));

		Assert.AreEqual(0, GameModel.HandCount());
		
		testCard.SetTarget(ourAlly);
		testCard.OnCast();
		// OnCast puts the card among the targeted ally's attached cards.
		Assert.AreEqual(1, ourAlly.attachedCards.Count);
		GameModel.Attack(ourAlly, enemyHero);
		
		// With card 163 in play for side 1, the attack plus Update(2f) leaves one card drawn and
		// the attacking ally 1 below its maximum health.
		ourAlly.Update(2f);
		
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(ourAlly.maxHealth - 1, ourAlly.curHealth);
    }
}
