/*
 * Defines Regeneration, an ability that heals the caster's hero by 4, strips attachments belonging
 * to another side, clears negative effects and then discards itself. CanCast and AI_ActionScore
 * share one precondition: the hero is hurt or carries a card from another side. The tests cover a
 * plain heal with one enemy and one own attachment, casts involving cards whose ownerSide differs
 * from their originalOwner, and the clearing of fire, poison and freeze.
 */
using System;
using UnityEngine;
using SharpUnit;
public class RegenerationCard: SpecificCard
{
	public RegenerationCard ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Regeneration";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
	public override bool CanCast ()
	{
		QuasaRelCard hero = GameModel.GetHero();

		// A wounded hero makes the card castable even with no foreign attachments. At full health
		// it needs at least one attachment whose ownerSide differs from the hero's.
		if (hero.curHealth < hero.maxHealth)
		{
			return true;
		}

		for (int i = 0; i < hero.attachedCards.Count; i++) {
			if(hero.attachedCards[i].ownerSide != hero.ownerSide)
			{
				return true;
			}
		}
		
		return false;
	}

	public override int NumberOfTargets()
	{
		return 0;
	}
	
	public override void OnCast ()
	{
		MoveToCastPosition ();
		MoveCameraToPlayer ();
		
		QuasaRelCard hero = GameModel.GetHero();
		
		// A negative amount heals through Damage, with the hero as its own source. Example from
		// TestUse: 23 + 4 = 27.
		hero.Damage(-4, 0, hero);

		for (int i = 0; i < hero.attachedCards.Count; i++)
		{
			QuasaRelCard check = hero.attachedCards[i];

			// This compares against the spell's current ownerSide, not originalOwner, so a card
			// now on side 0 is kept even if it started on side 1. TestWithStolenAttachment expects
			// one attachment to remain.
			if (check.ownerSide != parent.ownerSide)
			{
				hero.RemoveAttachedCard(check, false);
				// Removal shrinks attachedCards (TestUse sees the count drop from 2 to 1), so the
				// next entry moves into slot i. Stepping back keeps that entry from being skipped.
				--i;
			}
		}

		// TestWithOtherEffects expects fire and poison to be cleared and frozenCountdown reset to
		// 0.
		hero.RemoveNegativeEffects ();

		MoveCastCardToGraveyard();
	}
	
	public override float AI_ActionScore ()
	{
		if (!CanCast())
		{
			return -100;
		}
		
		// Below 15 health the heal is rated urgent at 100; otherwise a castable Regeneration
		// scores 20.
		if (GameModel.GetHero().curHealth < 15)
		{
			return 100;
		}
		
		return 20;
	}
}
public class RegenerationCard_Test : TestCase
{
	static int CARD_NUMBER = 116;
	QuasaRelCard testCard;
	
	public RegenerationCard_Test ()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup ()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestUse ()
	{
		QuasaRelCard hero0 = new QuasaRelCard(17, 0);
		GameModel.SetHero(hero0);

		Assert.AreEqual (28, hero0.curHealth);

		hero0.Damage (5);
		Assert.AreEqual (23, hero0.curHealth);
		
		QuasaRelCard ally = new QuasaRelCard(73, 1);
		hero0.AttachCard (ally);
		ally.SetTarget (testCard);
		
		QuasaRelCard attachment = new QuasaRelCard(114, 0);
		hero0.AttachCard (attachment);
		attachment.SetTarget (hero0);

		Assert.AreEqual (2, hero0.attachedCards.Count);
		
		GameModel.SetCurSide (0);
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		
		Assert.AreEqual (27, hero0.curHealth);
		Assert.AreEqual (1, hero0.attachedCards.Count);
		Assert.True (attachment == hero0.attachedCards[0]);
	}


	[Test]
	public void TestWithStolenCards()
	{
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);

		Assert.AreEqual (30, hero0.curHealth);

		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);

		QuasaRelCard search = new QuasaRelCard(65, 0);
		GameModel.AddHand(search);
		GameModel.Cast (search);
		
		Assert.AreEqual (40, hero0.curHealth);
		
		QuasaRelCard weapon = new QuasaRelCard(182, 0);
		GameModel.AddItem(weapon);
		
		QuasaRelCard getStolen = new QuasaRelCard(21, 0);
		getStolen.originalOwner = 0;
		GameModel.AddDeck (getStolen);
		
		QuasaRelCard regen = new QuasaRelCard(116, 1);
		regen.originalOwner = 1;
		GameModel.AddDeck (regen);
		
		GameModel.Attack (hero0, hero1);
		
		// After the attack, the test expects the side-1 Regeneration in side 0's hand with
		// ownerSide 0 and originalOwner 1.
		Assert.AreEqual (1, GameModel.HandCount ());
		Assert.True (GameModel.HandContains (regen));
		Assert.AreEqual (0, regen.ownerSide);
		Assert.AreEqual (1, regen.originalOwner);
		
		hero0.Damage (10);
		Assert.AreEqual (30, hero0.curHealth);
		
		GameModel.Cast (regen);
		// 30 + 4 = 34, so the heal applies under the card's new owner.
		Assert.AreEqual (34, hero0.curHealth);
		Assert.AreEqual (1, hero0.attachedCards.Count);
	}

	[Test]
	public void TestWithStolenAttachment()
	{
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);

		Assert.AreEqual (30, hero0.curHealth);
		
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		
		QuasaRelCard weapon = new QuasaRelCard(182, 0);
		GameModel.AddItem(weapon);
		
		QuasaRelCard getStolen = new QuasaRelCard(21, 0);
		getStolen.originalOwner = 0;
		GameModel.AddDeck (getStolen);
		
		QuasaRelCard stealer = new QuasaRelCard(65, 1);
		stealer.originalOwner = 1;
		GameModel.AddDeck (stealer);
		
		GameModel.Attack (hero0, hero1);
		
		Assert.AreEqual (1, GameModel.HandCount ());
		Assert.True (GameModel.HandContains (stealer));
		Assert.AreEqual (0, stealer.ownerSide);
		Assert.AreEqual (1, stealer.originalOwner);
		GameModel.Cast (stealer);
		
		Assert.AreEqual (40, hero0.curHealth);

		hero0.Damage (10);
		
		QuasaRelCard regen = new QuasaRelCard(116, 0);
		GameModel.AddHand (regen);
		GameModel.Cast (regen);
		
		Assert.AreEqual (34, hero0.curHealth);
		Assert.AreEqual (1, hero0.attachedCards.Count);
	}

	[Test]
	public void TestWithOtherEffects()
	{
		QuasaRelCard hero0 = new QuasaRelCard(17, 0);
		GameModel.SetHero(hero0);
		
		Assert.AreEqual (28, hero0.curHealth);
		
		hero0.Damage (5);
		Assert.AreEqual (23, hero0.curHealth);
		
		hero0.SetOnFire (null);
		hero0.Poison (null);
		hero0.Freeze (2);
		
		Assert.True (hero0.isOnFire);
		Assert.True (hero0.isPoisoned);
		Assert.AreEqual (2, hero0.frozenCountdown);
		
		GameModel.SetCurSide (0);
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);
		
		Assert.AreEqual (27, hero0.curHealth);
		Assert.False (hero0.isOnFire);
		Assert.False (hero0.isPoisoned);
		Assert.AreEqual (0, hero0.frozenCountdown);
	}
}
