/*
 * SharpUnit tests for card 182 equipped as an item by the side-0 hero. Each test resets the shared
 * static GameModel, sets heroes for both sides and puts one card into a deck under each current
 * side. It then has the hero attack an ally, or has a spell resolve against one, and checks hand
 * and deck counts afterwards. Whether a draw happens depends on the ally involved.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 182
public class se182_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 182;

	public override void SetUp ()
	{
		// GameModel is static shared state, so every test starts from a new model; without this,
		// heroes, allies and decks from earlier tests would carry over.
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, this.testCard.cardNumber);
	}

	[Test]
	public void TestSpeacialCase()
	{
		// JokeExecutioner case for the same destroy effect
		QuasaRelCard hero = new QuasaRelCard(1,0);
		// Both heroes are set; the second constructor argument differs (0 and 1), so one hero goes
		// to each side.
		GameModel.SetHero(hero);    
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		QuasaRelCard destroyed1 = new QuasaRelCard(21, 0);
		QuasaRelCard destroyed2 = new QuasaRelCard(23, 1);
		GameModel.AddDeck(destroyed1); 
		// destroyed2 is added while side 1 is current and destroyed1 while side 0 is current; side
		// 0 is restored so the attack runs from side 0.
		GameModel.SetCurSide(1);
		GameModel.AddDeck(destroyed2);
		GameModel.SetCurSide(0);
		GameModel.AddItem (this.testCard);
		
		// After this attack both decks are expected to be empty and each hand to hold one card,
		// crossed over: destroyed2 in the current hand and destroyed1 in the enemy hand.
		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		Assert.True(GameModel.GetHand(0) == destroyed2);
		Assert.True(GameModel.GetEnemyHand(0) == destroyed1);
		
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(0, GameModel.DeckCount());
	}

	[Test]
	public void TestAgainstArmoredAlly()
	{
		// JokeExecutioner case for the same destroy effect
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero);    
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		GameModel.AddAlly(new QuasaRelCard(36, 1));

		QuasaRelCard destroyed1 = new QuasaRelCard(21, 0);
		QuasaRelCard destroyed2 = new QuasaRelCard(23, 1);
		GameModel.AddDeck(destroyed1); 
		GameModel.SetCurSide(1);
		GameModel.AddDeck(destroyed2);
		GameModel.SetCurSide(0);
		GameModel.AddItem (this.testCard);
		
		// Against ally 36 no draw is expected: the hand stays empty and the deck keeps its one
		// card.
		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
	}

	[Test]
	public void TestWithRabidBite()
	{
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero);    
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    

		QuasaRelCard enemyAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemyAlly);
		enemyAlly.MakeReadied();
		QuasaRelCard destroyed1 = new QuasaRelCard(21, 0);
		QuasaRelCard destroyed2 = new QuasaRelCard(23, 1);
		GameModel.AddDeck(destroyed1); 
		GameModel.SetCurSide(1);
		GameModel.AddDeck(destroyed2);
		GameModel.SetCurSide(0);

		GameModel.AddItem (this.testCard);
		// Card 118 is cast from side 1's hand. SetTarget and OnCast are called directly, so the
		// effect resolves without a targeting step. Side 0 is made current again before the
		// asserts read its hand and deck.
		GameModel.SetCurSide(1);
		QuasaRelCard enemyHand = new QuasaRelCard(118, 1);
		GameModel.AddHand(enemyHand);
		GameModel.Cast(enemyHand);
		enemyHand.SetTarget(enemyAlly);
		enemyHand.OnCast();
		GameModel.SetCurSide(0);
		
		// The hero is expected to lose exactly the ally's attack, with no card drawn in this path.
		Assert.AreEqual(hero.maxHealth - enemyAlly.attack, hero.curHealth);
		Assert.AreEqual(0, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
	}
}
