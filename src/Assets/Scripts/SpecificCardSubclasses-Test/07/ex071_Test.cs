/*
 * Checks card 71 as a side 0 ally. Its stealth depends on how many allies each side has, and it
 * draws a card for its owner when destroyed but not when retreated. Two further tests destroy it
 * with side 1 cards 45 and 147 and count the drawn card. Each test starts from a fresh model with
 * its own deck of side 0 cards.
 */
using UnityEngine;
using System;
using System.Linq;
using SharpUnit;

public class ex071_Test : TestCase {

	private QuasaRelCard testCard;
	public ex071_Test() {
	}
	
	// Use this to setup the test case
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(71, CardSet.Prophecies, 0);
	}
	
	// Use this for tear down of the test case
	public override void TearDown() {
	}
	
	[Test]
	public void TestStealthAbility() {		
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		
		GameModel.AddAlly(testCard);
		
		GameModel.EndTurn();
		
		// Side 0 has two allies and side 1 has one, so side 1's ally can target the card.
		Assert.True(GameModel.GetAttackTargets(ally1, false).Contains(testCard));
		
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		
		// Side 1 now has three allies against two, so the card is no longer among the attack
		// targets.
		Assert.False(GameModel.GetAttackTargets(ally1, false).Contains(testCard));
	}
	
	[Test]
	public void TestDrawCardWhenKilled() {
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		
		int curHandCount = GameModel.HandCount();
		
		GameModel.AddAlly(testCard);
		
		QuasaRelCard attacker = new QuasaRelCard(21, 1);
		
		GameModel.AddAlly(attacker);
		attacker.attack = 10;
		
		// The attacker's attack is raised to 10 so that this one attack destroys the card.
		GameModel.Attack(attacker, testCard);
		GameModel.Update(10f);
		
		// The destroyed card draws exactly one card, so the hand grows by one.
		Assert.AreEqual(curHandCount + 1, GameModel.HandCount());
	}
	
	[Test]
	public void TestNoDrawWhenRetreated() {
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		
		GameModel.AddAlly(testCard);
		
		QuasaRelCard ex132 = new QuasaRelCard(132, 0);
		GameModel.AddHand(ex132);
		GameModel.Cast(ex132);
		ex132.SetTarget(testCard);
		ex132.OnCast();
		
		GameModel.Update(10f);
		
		Assert.AreEqual(1, GameModel.HandCount());
		// Both deck cards remain, so retreating drew nothing, and the empty ally row shows the
		// card has left play.
		Assert.AreEqual(2, GameModel.DeckCount());
		Assert.AreEqual(0, GameModel.AlliesCount());
	}
	
	[Test]
	public void TestWithConsumingFear() {
		QuasaRelCard hero = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero);
		
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		
		GameModel.AddAlly(testCard);
		// The card is left at 1 health before card 45 is attached to it.
		testCard.Damage(testCard.maxHealth - 1);
		Assert.AreEqual(1, testCard.curHealth);
				
		GameModel.SetCurSide(1);
		QuasaRelCard ex045 = new QuasaRelCard(45, CardSet.Prophecies, 1);
		GameModel.AddHand(ex045);
		GameModel.Cast(ex045);
		ex045.SetTarget(testCard);
		ex045.OnCast();
		Assert.AreEqual(1, testCard.AttachedCardsCount());
		GameModel.SetCurSide(0);

		GameModel.Attack(testCard, hero);
		testCard.Update(5f);
		// The hero takes no damage and the card dies during its own attack, yet its destruction
		// still draws, moving one card from the deck to the hand.
		Assert.AreEqual(hero.maxHealth, hero.curHealth);
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
	}
	
	[Test]
	public void TestWithMarkOfTheFeared() {
		QuasaRelCard hero = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero);
		
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		
		GameModel.AddAlly(testCard);
		
		QuasaRelCard ex147 = new QuasaRelCard(147, CardSet.Fates, 1);
		GameModel.AddHand(ex147);
		GameModel.EndTurn();
		// Card 147 is cast after the turn passes, with its target set through GameModel.SetTarget
		// rather than on the card itself.
		GameModel.Cast(ex147);
		GameModel.SetTarget(testCard, false);
		GameModel.Update(5f);
		Assert.True(GameModel.GraveyardContains(testCard));
		
		// The drawn card is counted with EnemyHandCount, because the turn was passed before card
		// 147 was cast.
		Assert.AreEqual(1, GameModel.EnemyHandCount());
	}
}
