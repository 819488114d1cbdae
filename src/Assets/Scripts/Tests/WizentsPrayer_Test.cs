/*
 * Tests for card 105 from the Prophecies set, cast at a card in a graveyard. After Update, the
 * target should be gone, the graveyard counts should drop, and the relevant hero's current health
 * should end 3 above its maxHealth. The second test does the same with the enemy's copy on the
 * enemy turn, aimed at Fates-set cards.
 */
using UnityEngine;
using SharpUnit;

public class WizentsPrayer_Test : TestCase {
	private QuasaRelCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(105, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestRemoveCrystalsCards()
	{
		GameModel.AddHand(testCard);
		
		QuasaRelCard card1 = new QuasaRelCard(21, 0);
		// Five cards go into the graveyard: three of number 21, which includes card1, and one each
		// of 22 and 23. The later count of 3 is measured against these five.
		GameModel.AddGraveyard( card1 );
		GameModel.AddGraveyard( new QuasaRelCard(21, 0) );
		GameModel.AddGraveyard( new QuasaRelCard(21, 0) );
		
		GameModel.AddGraveyard( new QuasaRelCard(22, 0) );
		GameModel.AddGraveyard( new QuasaRelCard(23, 0) );
		
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		
		// The check compares current health with maxHealth + 3, so the expected health ends above
		// the maximum read here.
		int maxHealth = hero.maxHealth;
		
		GameModel.Cast(testCard);
		testCard.SetTarget(card1);
		testCard.OnCast();
		
		GameModel.Update(10);
		
		Assert.False( GameModel.GraveyardContains(card1) );
		Assert.AreEqual(3, GameModel.GraveyardCount());
		Assert.AreEqual(maxHealth+3, hero.curHealth );
	}
	
	[Test]
	public void TestRemoveEnemyFatesCards()
	{
		QuasaRelCard card1 = new QuasaRelCard(21, CardSet.Fates, 0);
		GameModel.AddGraveyard( card1 );
		GameModel.AddGraveyard( new QuasaRelCard(21, CardSet.Fates, 0) );
		GameModel.AddGraveyard( new QuasaRelCard(21, CardSet.Fates, 0) );
		
		GameModel.AddGraveyard( new QuasaRelCard(22, 0) );
		GameModel.AddGraveyard( new QuasaRelCard(23, 0) );
		
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		int maxHealth = hero2.maxHealth;
		
		QuasaRelCard enemyCard = new QuasaRelCard(105, CardSet.Prophecies, 1);
		// The enemy copy is put in the deck, not the hand, and is cast after EndTurn hands the
		// turn to the enemy.
		GameModel.AddDeck(enemyCard);
		
		GameModel.EndTurn();
		
		GameModel.Cast(enemyCard);
		// The enemy's copy must be able to target card1, a side 0 card in the graveyard.
		Assert.True(enemyCard.GetTargets().Contains(card1));
		enemyCard.SetTarget(card1);
		enemyCard.OnCast();
		
		GameModel.Update(10);
		
		Assert.False( GameModel.GraveyardContains(card1) );
		// For the enemy cast, the count is taken with EnemyGraveyardCount and is expected to be 2.
		Assert.AreEqual(2, GameModel.EnemyGraveyardCount());
		Assert.AreEqual(maxHealth+3, hero2.curHealth );
	}
	
}
