/*
 * Tests the hero from card 3, whose ability brings a targeted enemy ally to 1 health and needs an
 * enemy ally in play. TestCanUseAbility shows the ability is usable again after its exhaustion is
 * reset, and not usable once the ally is removed. TestWithKingsPride checks that the result is
 * still 1 after card 165 has raised the ally's health. The two trap tests play card 85 as an item;
 * after an enemy ally is cast the next turn, the ally and the trap both end in the graveyard.
 * Using the ability then returns the trap to the hand, but not when card 86 sits in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class VictorHeartstrikerCard_Test : TestCase
{
	private QuasaRelCard testCard;

	private static int CARD_NUMBER = 3;

	public VictorHeartstrikerCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(3, 0);
		GameModel.SetHero(testCard);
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
	public void TestCanUseAbility()
	{
		// The graveyard gets five cards and the hand six before use; no assertion reads them
		// later, so they only set the state the ability runs in.
		GameModel.AddGraveyard(new QuasaRelCard(21, 0));

		GameModel.AddGraveyard(new QuasaRelCard(82, 0));
		GameModel.AddGraveyard(new QuasaRelCard(83, 0));
		GameModel.AddGraveyard(new QuasaRelCard(84, 0));

		GameModel.AddGraveyard(new QuasaRelCard(21, 0));

		QuasaRelCard cardAlly = new QuasaRelCard(23, 1);
		GameModel.AddAlly(cardAlly);


		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		GameModel.AddHand(new QuasaRelCard(21, 0));
		QuasaRelCard lastCard = new QuasaRelCard(21, 0);
		GameModel.AddHand(lastCard);		

		testCard.shadowEnergy = 10;
		Assert.True(testCard.CanUseAbility());

		testCard.SetTarget(cardAlly);
		testCard.OnUseAbility();

		testCard.SetAbilityExhausted(false);
		// Whatever the ally's starting health, one use leaves it at 1.
		Assert.AreEqual(1, cardAlly.curHealth);
		Assert.True(testCard.CanUseAbility());

		GameModel.RemoveAlly(cardAlly);

		// With the only enemy ally removed, nothing is left to target, so the ability cannot be
		// used.
		Assert.False(testCard.CanUseAbility());
	}

	[Test]
	public void TestWithKingsPride()
	{
		GameModel.SetHero(new QuasaRelCard(1, 1));
		// Side 1 is made current so card 165 is cast for the enemy side and raises its ally's
		// health by 1.
		GameModel.SetCurSide(1);

		QuasaRelCard cardAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(cardAlly);
		int health = cardAlly.curHealth;

		QuasaRelCard king = new QuasaRelCard(165, 1);

		GameModel.AddHand(king);
		GameModel.Cast(king);

		Assert.AreEqual(health+1, cardAlly.curHealth);

		GameModel.EndTurn();

		testCard.shadowEnergy = 10;

		GameModel.Cast(testCard);
		testCard.SetTarget(cardAlly);
		testCard.OnUseAbility();

		// Even with the extra point from card 165, the ability still sets the ally to 1.
		Assert.AreEqual(1, cardAlly.curHealth);
	}

	[Test]
	public void TestWithTrap()
	{
		QuasaRelCard trap = new QuasaRelCard(85, 0);
		GameModel.AddItem(trap);

		GameModel.EndTurn();

		QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddHand(ally);
		GameModel.Cast(ally);

		// Five seconds of Update let the trap act on the ally, sending both cards to the
		// graveyard.
		ally.Update(5.0f);
		Assert.True(GameModel.GraveyardContains(ally));
		Assert.True(GameModel.GraveyardContains(trap));

		// The target is card 7 from the Prophecies set, cast for side 1 after the trap has left
		// play.
		QuasaRelCard target = new QuasaRelCard(7, CardSet.Prophecies, 1);
		GameModel.AddHand(target);
		GameModel.Cast(target);

		GameModel.EndTurn();

		testCard.shadowEnergy = 10;

		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnUseAbility();

		Assert.AreEqual(1, target.curHealth);
		// Using the ability brings the trap back from the graveyard into the hand.
		Assert.True(GameModel.HandContains(trap));
	}

	[Test]
	public void TestWithBobcat()
	{
		QuasaRelCard trap = new QuasaRelCard(85, 0);
		GameModel.AddItem(trap);

		GameModel.EndTurn();

		QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddHand(ally);
		GameModel.Cast(ally);

		ally.Update(5.0f);
		Assert.True(GameModel.GraveyardContains(ally));
		Assert.True(GameModel.GraveyardContains(trap));

		QuasaRelCard target = new QuasaRelCard(7, CardSet.Prophecies, 1);
		GameModel.AddHand(target);
		GameModel.Cast(target);

		GameModel.EndTurn();

		QuasaRelCard bobcat = new QuasaRelCard(86, CardSet.Fates, 0);
		// Card 86 is placed in the graveyard before the ability, the only setup difference from
		// TestWithTrap.
		GameModel.AddGraveyard(bobcat);

		testCard.shadowEnergy = 10;

		GameModel.Cast(testCard);
		testCard.SetTarget(target);
		testCard.OnUseAbility();

		Assert.AreEqual(1, target.curHealth);
		// With card 86 in the graveyard, neither the trap nor card 86 reaches the hand.
		Assert.False(GameModel.HandContains(trap));
		Assert.False(GameModel.HandContains(bobcat));
	}
}
