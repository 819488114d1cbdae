/*
 * Checks card 67 from the Prophecies set, which is cast from side 0's hand and lowers the
 * summoning cost of side 0's hand cards by one while side 1's card keeps its cost. The first test
 * also checks that this discount ends once the card is detached from hero0. Every test checks that
 * card 154, attached to an ally, ends up in the deck or hand rather than the graveyard after that
 * ally leaves play. The later tests cover allies whose owners were swapped, and allies taken by
 * different cards. SetUp replaces the static GameModel.model before each test, so no zones or
 * cards carry over between tests.
 */
using UnityEngine;
using SharpUnit;

public class ex067_Test : TestCase {

	/// <summary>
	/// Rebuilt in SetUp for each test, and always built with the Prophecies set and side 0, unlike
	/// the cards each test makes itself.
	/// </summary>
	private QuasaRelCard testCard;
	public ex067_Test()
	{
	}
	
	// Use this to setup the test case
	public override void SetUp()
	{
		// Replacing the static model clears every deck, hand, ally row and graveyard left by the
		// previous test.
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(67, CardSet.Prophecies, 0);
	}
	
	// Use this for tear down of the test case
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSummonAndDestroyAttachment()
	{	
		// Fills side 0's deck with three cards, so the turn ends below have cards to draw from.
		QuasaRelCard deck0 = new QuasaRelCard(22, 0);
		QuasaRelCard deck1 = new QuasaRelCard(22, 0);
		QuasaRelCard deck2 = new QuasaRelCard(22, 0);
		GameModel.AddDeck(deck0);
		GameModel.AddDeck(deck1);
		GameModel.AddDeck(deck2);
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero0);
		GameModel.SetHero(hero1);
		hero0.curHealth = 10;
		
		QuasaRelCard ally0 = new QuasaRelCard(22, 0);
		QuasaRelCard ally1 = new QuasaRelCard(47, 1);
		GameModel.AddAlly(ally0);
		GameModel.AddAlly(ally1);
		
		// card0 and card1 belong to side 0 and card2 belongs to side 1, so the cost checks compare
		// both sides.
		QuasaRelCard card0 = new QuasaRelCard(67, 0);
		QuasaRelCard card1 = new QuasaRelCard(154, 0);
		QuasaRelCard card2 = new QuasaRelCard(66, 1);
		GameModel.AddHand(card1);
		GameModel.AddHand(card0);
		GameModel.AddHand(card2);
				
		// These base costs are read before testCard is cast, so the assertions below can measure
		// the discount against them.
		int card0Cost = card0.castCost;
		int card2Cost = card2.castCost;
		int card1Cost = card1.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		// Side 0's cards expect their base cost minus one, and side 1's card expects no change;
		// for example, a base cost of 3 would give 2 for card0 and card1.
		Assert.AreEqual(card0Cost - 1, GameModel.GetSummoningCost(card0));
		Assert.AreEqual(card2Cost, GameModel.GetSummoningCost(card2));
		Assert.AreEqual(card1Cost - 1, GameModel.GetSummoningCost(card1));
		
		// card1 is attached to side 0's ally and card0 to side 1's ally, so the two cards leave
		// play by different routes later.
		card1.SetTarget(ally0);
		card1.OnCast();
		card0.SetTarget(ally1);
		card0.OnCast();
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		hero0.Update(5f);
		Assert.False(GameModel.GraveyardContains(card1));
		// Either zone passes, so the check does not depend on whether card1 has already been drawn
		// from the deck back into the hand.
		Assert.True(GameModel.DeckContains(card1) || GameModel.HandContains(card1));
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		// The 99 damage is meant to destroy the card outright, and the graveyard check right after
		// confirms it.
		card2.Damage(99);
		card2.Update(5f);
		hero0.Update(5f);
		Assert.True(GameModel.GraveyardContains(card2));
		
		card0.Damage(99);
		card0.Update(5f);
		Assert.True(GameModel.GraveyardContains(card0));

		GameModel.EndTurn();
		
		// Once testCard is detached from hero0, card0's summoning cost must return to the base
		// value read before the cast.
		hero0.RemoveAttachedCard(testCard, false);
		
		Assert.AreEqual(card0Cost, GameModel.GetSummoningCost(card0));
	}
	
	[Test]
	public void TestWithStolenAlliesWithBanish()
	{	
		QuasaRelCard deck0 = new QuasaRelCard(22, 0);
		QuasaRelCard deck1 = new QuasaRelCard(22, 0);
		QuasaRelCard deck2 = new QuasaRelCard(22, 0);
		GameModel.AddDeck(deck0);
		GameModel.AddDeck(deck1);
		GameModel.AddDeck(deck2);
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero0);
		GameModel.SetHero(hero1);
		hero0.curHealth = 10;
		
		QuasaRelCard oldAlly0 = new QuasaRelCard(22, 0);
		QuasaRelCard oldAlly1 = new QuasaRelCard(47, 1);
		
		QuasaRelCard card0 = new QuasaRelCard(67, 0);
		QuasaRelCard card1 = new QuasaRelCard(154, 0);
		QuasaRelCard card2 = new QuasaRelCard(66, 1);
		GameModel.AddHand(card1);
		GameModel.AddHand(card0);
		GameModel.AddHand(card2);
				
		int card0Cost = card0.castCost;
		int card2Cost = card2.castCost;
		int card1Cost = card1.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(card0Cost - 1, GameModel.GetSummoningCost(card0));
		Assert.AreEqual(card2Cost, GameModel.GetSummoningCost(card2));
		Assert.AreEqual(card1Cost - 1, GameModel.GetSummoningCost(card1));

		// Swaps the owners: oldAlly1 (built for side 1) now belongs to side 0, and oldAlly0 (built
		// for side 0) belongs to side 1. This is the stolen-ally setup the later tests reuse.
		oldAlly1.ownerSide = oldAlly0.ownerSide;
		GameModel.AddHand(oldAlly1);
		oldAlly0.ownerSide = hero1.ownerSide;
		GameModel.AddHand(oldAlly0);
		
		// The allies are placed only after their owners change, so they enter play under their new
		// sides.
		GameModel.AddAlly(oldAlly0);
		GameModel.AddAlly(oldAlly1);
		
		// card1 from side 0 targets the ally that side 0 now owns but that was built for side 1.
		card1.SetTarget(oldAlly1);
		card1.OnCast();
		card0.SetTarget(oldAlly0);
		card0.OnCast();
		
		GameModel.EndTurn();
		
		// A side 1 card targets the stolen oldAlly1, while card2 targets oldAlly0 in the same
		// turn.
		QuasaRelCard newAlly0 = new QuasaRelCard(64, CardSet.Prophecies, 1);
		GameModel.AddHand(newAlly0);
		newAlly0.SetTarget(oldAlly1);
		newAlly0.OnCast();
		card2.SetTarget(oldAlly0);
		card2.OnCast();
		
		hero0.Update(5f);
		// Even after the stolen ally it was attached to leaves play, card1 must not reach the
		// graveyard.
		Assert.False(GameModel.GraveyardContains(card1));
		Assert.True(GameModel.DeckContains(card1) || GameModel.HandContains(card1));
		
		// Three turn ends here instead of two, so control ends on the other side before the damage
		// steps.
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		card2.Damage(99);
		card2.Update(5f);
		hero0.Update(5f);
		Assert.True(GameModel.GraveyardContains(card2));
		
		card0.Damage(99);
		card0.Update(5f);
		Assert.True(GameModel.GraveyardContains(card0));

		GameModel.EndTurn();
		
		hero0.RemoveAttachedCard(testCard, false);
		
		// The cost check still runs after this longer sequence, showing that detaching testCard
		// restores card0's base cost.
		Assert.AreEqual(card0Cost, GameModel.GetSummoningCost(card0));
	}
	
	[Test]
	public void TestWithStolenAlliesWithDarkwoodWraith()
	{	
		QuasaRelCard deck0 = new QuasaRelCard(22, 0);
		GameModel.AddDeck(deck0);
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero0);
		GameModel.SetHero(hero1);
		hero0.curHealth = 10;
		
		QuasaRelCard oldAlly0 = new QuasaRelCard(22, 0);
		QuasaRelCard oldAlly1 = new QuasaRelCard(47, 1);
		
		QuasaRelCard card1 = new QuasaRelCard(154, 0);
		GameModel.AddHand(card1);
						
		// This test and the ones after it track only card1, reusing the stolen-ally setup without
		// card0 or card2.
		int card1Cost = card1.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(card1Cost - 1, GameModel.GetSummoningCost(card1));

		oldAlly1.ownerSide = oldAlly0.ownerSide;
		GameModel.AddHand(oldAlly1);
		oldAlly0.ownerSide = hero1.ownerSide;
		GameModel.AddHand(oldAlly0);
		
		GameModel.AddAlly(oldAlly0);
		GameModel.AddAlly(oldAlly1);
		
		card1.SetTarget(oldAlly1);
		card1.OnCast();
		
		GameModel.EndTurn();
		
		QuasaRelCard newAlly0 = new QuasaRelCard(25, CardSet.Prophecies, 1);
		GameModel.AddHand(newAlly0);
		// After one turn end, side 1's card 25 targets the stolen oldAlly1.
		newAlly0.SetTarget(oldAlly1);
		newAlly0.OnCast();
		
		Assert.True(GameModel.AlliesContains(newAlly0));
		// The expectation is that the new ally takes the board and oldAlly1 goes to a hand, which
		// tests the case where the attached ally returns to a hand instead of dying.
		Assert.True(GameModel.HandContains(oldAlly1));
		
		hero0.Update(5f);
		Assert.False(GameModel.GraveyardContains(card1));
		Assert.True(GameModel.DeckContains(card1) || GameModel.HandContains(card1));
		
		GameModel.EndTurn();
	}
	
	[Test]
	public void TestWithStolenAlliesWithSinkhole()
	{	

		QuasaRelCard deck0 = new QuasaRelCard(22, 0);
		GameModel.AddDeck(deck0);
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero0);
		GameModel.SetHero(hero1);
		hero0.curHealth = 10;
		
		QuasaRelCard oldAlly0 = new QuasaRelCard(22, 0);
		QuasaRelCard oldAlly1 = new QuasaRelCard(47, 1);
		
		QuasaRelCard card1 = new QuasaRelCard(154, 0);
		GameModel.AddHand(card1);
						
		int card1Cost = card1.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(card1Cost - 1, GameModel.GetSummoningCost(card1));

		oldAlly1.ownerSide = oldAlly0.ownerSide;
		GameModel.AddHand(oldAlly1);
		oldAlly0.ownerSide = hero1.ownerSide;
		GameModel.AddHand(oldAlly0);
		
		GameModel.AddAlly(oldAlly0);
		GameModel.AddAlly(oldAlly1);
		
		card1.SetTarget(oldAlly1);
		card1.OnCast();
		
		GameModel.EndTurn();
		
		QuasaRelCard newAlly0 = new QuasaRelCard(143, CardSet.Lands, 1);
		GameModel.AddHand(newAlly0);
		newAlly0.SetTarget(oldAlly1);
		newAlly0.OnCast();
		
		// Here the target ends up among the removed cards rather than in a hand or graveyard.
		Assert.True(GameModel.RemovedContains(oldAlly1));
		
		hero0.Update(5f);
		Assert.False(GameModel.GraveyardContains(card1));
		Assert.True(GameModel.DeckContains(card1) || GameModel.HandContains(card1));
		
		GameModel.EndTurn();
	}
			
	[Test]
	public void TestWithStolenAlliesWithDaggerOfUnmaking()
	{	
		QuasaRelCard deck0 = new QuasaRelCard(22, 0);
		GameModel.AddDeck(deck0);
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero0);
		GameModel.SetHero(hero1);
		hero0.curHealth = 10;
		
		QuasaRelCard oldAlly0 = new QuasaRelCard(22, 0);
		QuasaRelCard oldAlly1 = new QuasaRelCard(47, 1);
		
		QuasaRelCard card1 = new QuasaRelCard(154, 0);
		GameModel.AddHand(card1);
						
		int card1Cost = card1.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(card1Cost - 1, GameModel.GetSummoningCost(card1));

		oldAlly1.ownerSide = oldAlly0.ownerSide;
		GameModel.AddHand(oldAlly1);
		oldAlly0.ownerSide = hero1.ownerSide;
		GameModel.AddHand(oldAlly0);
		
		GameModel.AddAlly(oldAlly0);
		GameModel.AddAlly(oldAlly1);
		
		card1.SetTarget(oldAlly1);
		card1.OnCast();
		
		GameModel.EndTurn();
		
		QuasaRelCard newAlly0 = new QuasaRelCard(200, 1);
		// A side 1 item is added, and hero1 then attacks the stolen ally directly rather than a
		// card being cast on it.
		GameModel.AddItem(newAlly0);
		GameModel.Attack(hero1, oldAlly1);
		
		Assert.True(GameModel.HandContains(oldAlly1));
		
		hero0.Update(5f);
		Assert.False(GameModel.GraveyardContains(card1));
		Assert.True(GameModel.DeckContains(card1) || GameModel.HandContains(card1));
		
		GameModel.EndTurn();
	}
	
	[Test]
	public void TestWithStolenAlliesWithSlingbladeDemon()
	{	
		QuasaRelCard deck0 = new QuasaRelCard(22, 0);
		GameModel.AddDeck(deck0);
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero0);
		GameModel.SetHero(hero1);
		hero0.curHealth = 10;
		
		QuasaRelCard oldAlly0 = new QuasaRelCard(22, 0);
		QuasaRelCard oldAlly1 = new QuasaRelCard(47, 1);
		
		QuasaRelCard card1 = new QuasaRelCard(154, 0);
		GameModel.AddHand(card1);
						
		int card1Cost = card1.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(card1Cost - 1, GameModel.GetSummoningCost(card1));

		oldAlly1.ownerSide = oldAlly0.ownerSide;
		GameModel.AddHand(oldAlly1);
		oldAlly0.ownerSide = hero1.ownerSide;
		GameModel.AddHand(oldAlly0);
		
		GameModel.AddAlly(oldAlly0);
		GameModel.AddAlly(oldAlly1);
		
		card1.SetTarget(oldAlly1);
		card1.OnCast();
		
		// Unlike the tests before it, there is no turn end here, and the new card belongs to side
		// 0, the same side that cast card1.
		QuasaRelCard newAlly0 = new QuasaRelCard(55, CardSet.Fates, 0);
		GameModel.AddHand(newAlly0);
		newAlly0.SetTarget(oldAlly1);
		newAlly0.OnCast();
		
		Assert.True(GameModel.AlliesContains(newAlly0));
		// The ally is expected in the enemy hand, not the hand that HandContains checks.
		Assert.True(GameModel.EnemyHandContains(oldAlly1));
		
		hero0.Update(5f);
		Assert.False(GameModel.GraveyardContains(card1));
		Assert.True(GameModel.DeckContains(card1) || GameModel.HandContains(card1));
		
		GameModel.EndTurn();
	}
	
	[Test]
	public void TestWithOliverFagin()
	{
		QuasaRelCard deck0 = new QuasaRelCard(22, 0);
		GameModel.AddDeck(deck0);
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero0);
		GameModel.SetHero(hero1);
		hero0.curHealth = 10;
		
		QuasaRelCard oldAlly0 = new QuasaRelCard(22, 0);
		QuasaRelCard oldAlly1 = new QuasaRelCard(47, 1);
		
		QuasaRelCard card1 = new QuasaRelCard(154, 0);
		GameModel.AddHand(card1);
						
		int card1Cost = card1.castCost;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(card1Cost - 1, GameModel.GetSummoningCost(card1));

		// No owners are swapped here, so card1 targets side 0's own ally.
		GameModel.AddAlly(oldAlly0);
		GameModel.AddAlly(oldAlly1);
		
		card1.SetTarget(oldAlly0);
		card1.OnCast();
		
		GameModel.EndTurn();
		
		QuasaRelCard newAlly0 = new QuasaRelCard(110, CardSet.Fates, 1);
		GameModel.AddHand(newAlly0);
		newAlly0.SetTarget(oldAlly0);
		newAlly0.OnCast();
		
		Assert.True(GameModel.AlliesContains(newAlly0));
		// Side 1's card takes oldAlly0, which is expected to go back to a hand while card1 still
		// avoids the graveyard.
		Assert.True(GameModel.HandContains(oldAlly0));
		
		hero0.Update(5f);
		Assert.False(GameModel.GraveyardContains(card1));
		Assert.True(GameModel.DeckContains(card1) || GameModel.HandContains(card1));
		
		GameModel.EndTurn();
	}
}
