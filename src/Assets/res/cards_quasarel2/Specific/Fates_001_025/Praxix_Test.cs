/*
 * Tests the ability of Fates card 10, which SetUp puts in as hero of a new GameModel before each
 * test. Each test also calls SetHero with the card kept in enemyHero. The ability is then used
 * through repeated Cast calls, each followed by GameModel.Update(10): the first call passes no
 * flag and later ones pass true. The tests check deck, graveyard and hand counts and the stats of
 * cards in play.
 */
using UnityEngine;
using SharpUnit;

public class Praxix_Test : TestCase
{
	QuasaRelCard testCard;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(10, CardSet.Fates);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown() {

	}

	[Test]
	public void TestAbilityWithMyRebel()
	{	
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		
		GameModel.SetHero(enemyHero);
		
		// After the four uses below, both decks are empty and each graveyard holds 3, so the six
		// cards end up split three and three between the two sides.
		GameModel.AddDeck(new QuasaRelCard(30, CardSet.Fates, 0));
		GameModel.AddDeck(new QuasaRelCard(30, CardSet.Fates, 0));
		GameModel.AddDeck(new QuasaRelCard(30, CardSet.Fates, 0));
		GameModel.AddDeck(new QuasaRelCard(54, CardSet.Fates, 1));
		GameModel.AddDeck(new QuasaRelCard(54, CardSet.Fates, 1));
		GameModel.AddDeck(new QuasaRelCard(54, CardSet.Fates, 1));
		
		
		GameModel.Cast(testCard);
		GameModel.Update(10);
		GameModel.Cast(testCard, true);
		GameModel.Update(10);
		GameModel.Cast(testCard, true);
		GameModel.Update(10);
		GameModel.Cast(testCard, true);
		GameModel.Update(10);
		
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(3, GameModel.GraveyardCount());
		
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(3, GameModel.EnemyGraveyardCount());
		
	}
	
	
	[Test]
	public void TestAbilityWithYourRebel()
	{	
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		
		GameModel.SetHero(enemyHero);
		
		// These are the same six cards as in the previous test, with the last constructor
		// arguments swapped.
		GameModel.AddDeck(new QuasaRelCard(30, CardSet.Fates, 1));
		GameModel.AddDeck(new QuasaRelCard(30, CardSet.Fates, 1));
		GameModel.AddDeck(new QuasaRelCard(30, CardSet.Fates, 1));
		GameModel.AddDeck(new QuasaRelCard(54, CardSet.Fates, 0));
		GameModel.AddDeck(new QuasaRelCard(54, CardSet.Fates, 0));
		GameModel.AddDeck(new QuasaRelCard(54, CardSet.Fates, 0));


		GameModel.Cast(testCard);
		GameModel.Update(10);
		GameModel.Cast(testCard, true);
		GameModel.Update(10);
		GameModel.Cast(testCard, true);
		GameModel.Update(10);
		
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(3, GameModel.GraveyardCount());
		
		Assert.AreEqual(0, GameModel.EnemyDeckCount());
		Assert.AreEqual(2, GameModel.EnemyGraveyardCount());
		
		// After three uses the enemy graveyard holds only 2. This fourth use, aimed at enemy ally
		// 0, brings it to 3.
		GameModel.Cast(testCard, true);
		testCard.SetTarget(GameModel.GetEnemyAlly(0));
		testCard.OnUseAbility();
		GameModel.Update(10);

		Assert.AreEqual(3, GameModel.EnemyGraveyardCount());
	}

	[Test]
	public void TestAbilityWithLyraAndIoVoid()
	{	
		
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		
		GameModel.SetHero(enemyHero);
		
		// Cards 77 and 29 are added and cast between the two EndTurn calls, apart from the turn in
		// which the hero's ability is used.
		GameModel.EndTurn();
		
		QuasaRelCard card = new QuasaRelCard(77, CardSet.Prophecies, 1);
		QuasaRelCard card2 = new QuasaRelCard(29, CardSet.Prophecies, 1);
		GameModel.AddHand(card);
		GameModel.AddHand(card2);
		
		GameModel.Cast(card);
		GameModel.Cast(card2);
		
		GameModel.EndTurn();
		
		
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));

		Assert.AreEqual(3, GameModel.HandCount());

		// Hand size is checked after every use, so a card leaving the hand shows up at the use
		// that caused it.
		GameModel.Cast(testCard);
		GameModel.Update(10);

		Assert.AreEqual(3, GameModel.HandCount());

		GameModel.Cast(testCard, true);
		GameModel.Update(10);

		Assert.AreEqual(3, GameModel.HandCount());

		GameModel.Cast(testCard, true);
		GameModel.Update(10);

		Assert.AreEqual(3, GameModel.HandCount());

		Assert.AreEqual(2, card2.attack);
		Assert.AreEqual(4, card2.curHealth);
		
		// Only this use, aimed at card, changes anything checked: the hand goes from 3 to 2 and
		// card2 from 2 attack and 4 health to 3 and 5.
		GameModel.Cast(testCard, true);
		testCard.SetTarget(card);
		testCard.OnUseAbility();
		GameModel.Update(10);

		Assert.AreEqual(2, GameModel.HandCount());

		Assert.AreEqual(3, card2.attack);
		Assert.AreEqual(5, card2.curHealth);
	}
}
