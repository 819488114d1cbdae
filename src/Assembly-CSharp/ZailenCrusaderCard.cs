/*
 * Defines an ally that lowers by 2 the summoning cost of the first qualifying attachment its side
 * casts each turn. GetSummoningCostIncrease returns -2 while reducedAlready is false,
 * OnBeforeCardCast sets that flag when a qualifying attachment is actually cast, and OnTurnStart
 * and OnTurnEnd clear it. Attachments aimed at or already on either hero do not qualify, and
 * neither do ones without targets.
 */
using UnityEngine;
using System;
using SharpUnit;

public class ZailenCrusaderCard : SpecificCard
{
	/// <summary>
	/// True once this turn's discount has been used; while it is true, every cost query returns no
	/// discount.
	/// </summary>
	bool reducedAlready;

	public override void Init()
	{
		parent.cardName = "Zailen Crusader";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}

	public override void OnBeforeCardCast(QuasaRelCard card, bool isAbility)
	{
		if(card.ownerSide != parent.ownerSide)
		{
			return;
		}
		if(card.cardSubType != CardSubTypeEnum.Attachment)
		{
			return;
		}
		// Attachments attached to either hero, cards with no targets, cards targeting a hero and
		// items are skipped as well, so none of them use up the discount.
		if(card.attachedTo == GameModel.GetHero() || card.attachedTo == GameModel.GetEnemyHero())
		{
			return;
		}
		if(card.NumberOfTargets() == 0)
		{
			return;
		}
		if(card.GetTargets().Contains(GameModel.GetHero()))
		{
			return;
		}
		if(card.GetTargets().Contains(GameModel.GetEnemyHero()))
		{
			return;
		}
		if(GameModel.ItemsContains(card))
		{
			return;
		}
		reducedAlready = true;
	}

	/// <summary>
	/// Matches by card number and card set, so any copy of the same attachment on the hero counts.
	/// </summary>
	bool hasAttachmentAlready(QuasaRelCard attachee, QuasaRelCard attachment)
	{
		for(int i = 0; i < attachee.attachedCards.Count; i++)
		{
			if(attachee.attachedCards[i].cardNumber == attachment.cardNumber && attachee.attachedCards[i].cardSet == attachment.cardSet)
			{
				return true;
			}
		}
		return false;
	}

	public override int GetSummoningCostIncrease(QuasaRelCard card)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return 0;
		}
		if(reducedAlready)
		{
			return 0;
		}
		if(card.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		if(card.cardSubType != CardSubTypeEnum.Attachment)
		{
			return 0;
		}
		if(hasAttachmentAlready(GameModel.GetHero(), card))
		{
			return 0;
		}
		if(hasAttachmentAlready(GameModel.GetEnemyHero(), card))
		{
			return 0;
		}
		if(card.GetTargets().Contains(GameModel.GetHero()))
		{
			return 0;
		}
		if(card.GetTargets().Contains(GameModel.GetEnemyHero()))
		{
			return 0;
		}
		if(card.NumberOfTargets() == 0)
		{
			return 0;
		}
		// A negative increase lowers the cost.
		return -2;
	}

	public override void OnTurnEnd()
	{
		reducedAlready = false;
	}

	public override void OnTurnStart()
	{
		reducedAlready = false;
	}
}

public class ZailenCrusaderCard_Test : TestCase
{
    QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(15, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {

    }
}
