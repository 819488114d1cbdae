/*
 * Defines a two-cost Rogue attachment that poisons one weapon controlled by the caster, along with
 * its tests. GetTargets lists weapon items that do not already carry this card. OnCast links the
 * card and the weapon both ways, and the weapon's attacks then poison and damage over turns.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class SorcerousPoisonCard : SpecificCard
{
	public SorcerousPoisonCard() { }
	
	public override void Init()
	{
		parent.cardName = "Sorcerous Poison";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
		// Target 1 weapon you control.  That weapon has poisoned.
	}

	public override bool CanCast()
	{ return (GetTargets().Count > 0); }
	
	/// <summary>
	/// Exactly one pick: the weapon.
	/// </summary>
	public override int NumberOfTargets() { return 1; }
	
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> result = new List<QuasaRelCard>();

		// Scans the current side's items; ally and hero cards are never offered.
		for ( int i = 0; i < GameModel.ItemsCount(); ++i )
		{
			QuasaRelCard c = GameModel.GetItem(i);
			
			if ( c.cardSubType != CardSubTypeEnum.Weapon )
				continue;

			// A weapon that already has an attached card with this card's own number, 104, in set
			// 0 is excluded, so the same weapon cannot carry two copies.
			bool passesAloneCheck = true;
			for ( int k = 0; k < c.attachedCards.Count; ++k )
			if ( c.attachedCards[k].cardNumber == 104 && c.attachedCards[k].cardSet == 0 )
				passesAloneCheck = false;
			
			if ( passesAloneCheck == false )
				continue;
			
			result.Add(c);
		}
		
		return result;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast()
	{
		// Both links are set: the card records its host, and the host's attachedCards gains the
		// card, which the duplicate check above reads.
		parent.attachedTo = targets[0];
		targets[0].AttachCard(parent);
	}

	/// <summary>
	/// Scores 120 when there is a target and -200 otherwise.
	/// </summary>
	public override float AI_ActionScore()
	{
		if ( CanCast() )
			return 120.0f;
		
		return -200.0f;
	}
};

public class se104_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 104;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{ }
	
	[SharpUnit.Test] public void TestSetup()
	{ Assert.AreEqual(CARD_NUMBER, testCard.cardNumber); }
	
	[SharpUnit.Test] public void TargetIsValid()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard targetCard = new QuasaRelCard(106, 0);
		GameModel.AddItem(targetCard);
		QuasaRelCard notTargetCardWeapon = new QuasaRelCard(103, 0);
		GameModel.AddItem(notTargetCardWeapon);

		Assert.AreEqual(2, GameModel.ItemsCount());

		testCard.StartTargeting();

		List<QuasaRelCard> targets = testCard.GetTargets();
		Assert.AreEqual(1, targets.Count);
		// Card 106 is an artifact rather than a weapon, so only card 103 is offered.
		Assert.True(targets[0] == notTargetCardWeapon);
	}
	
	[SharpUnit.Test] public void WeaponGainsPoison()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		QuasaRelCard weapon = new QuasaRelCard(184, 0);
		GameModel.AddHand(weapon);
		GameModel.Cast(weapon);
		Assert.True(weapon == GameModel.GetWeapon(hero1));

		GameModel.AddItem(testCard);
		testCard.SetTarget(weapon);
		testCard.OnCast();

		GameModel.Attack(hero1, hero2);
		// The attack leaves hero2 at 29 health and poisoned; the EndTurn below takes one more
		// point, to 28.
		Assert.AreEqual(29, hero2.curHealth);
		Assert.True(hero2.isPoisoned);
	
		QuasaRelCard deckCard1 = new QuasaRelCard(1, 1);
		GameModel.AddDeck(deckCard1);
		GameModel.EndTurn();
		Assert.AreEqual(28, hero2.curHealth);
	}
};
