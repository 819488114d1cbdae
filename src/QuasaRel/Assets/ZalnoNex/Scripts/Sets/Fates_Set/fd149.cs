/*
 * Meat Wagon is a 3-cost artifact that gives each of its owner's allies +1 attack and +1 health
 * while the top card of the owner's deck is an ally. Whenever the top of that deck changes or a
 * card is discarded from it, all of the owner's allies recompute attack and health. This keeps the
 * buff in step with whichever card is now on top.
 */
using UnityEngine;

public class MeatWagon : SpecificCard
{
	public MeatWagon()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Meat Wagon";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}

	public override bool CanViewTopCard ()
	{
		// The result depends only on the owner's side: an owner on side 0 gets true here and false
		// from CanViewEnemyTopCard, and an owner on side 1 gets the reverse.
		if(parent.ownerSide == 1)
		{
			return false;
		}
		return true;
	}

	public override bool CanViewEnemyTopCard()
	{
		if(parent.ownerSide == 0)
		{
			return false;
		}
		return true;
	}

	public override void OnTopOfDeckChanged (int side)
	{
		if(side == parent.ownerSide)
		{
			for(int i=0; i<GameModel.AlliesCount(side, null); i++)
			{
				QuasaRelCard ally = GameModel.GetAlly(side, i);
				ally.UpdateAttack();
				ally.UpdateHealth();
			}
		}

	}

	public override void OnDiscardFromDeck(int side, QuasaRelCard discardedCard)
	{
		// A discard from the deck exposes a new top card, so it triggers the same recompute as a
		// change to the top of the deck.
		OnTopOfDeckChanged(side);
	}

	bool BuffActive()
	{
		// An empty deck turns the buff off; otherwise the top card is the last index, DeckCount -
		// 1.
		if(GameModel.DeckCount(parent.ownerSide) == 0)
		{
			return false;
		}
		QuasaRelCard card = GameModel.GetDeck(parent.ownerSide, GameModel.DeckCount(parent.ownerSide) - 1);
		return card.cardType == CardTypeEnum.Ally;
	}
	
	
	public override int GetAttackValueChange (QuasaRelCard card)
	{
		if(!BuffActive())
		{
			return 0;
		}
		if(card.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		if(card.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		return 1;
	}
	
	public override int GetHealthValueChange (QuasaRelCard card)
	{
		// Health uses the same rule as attack, so the two modifiers are always equal, either 0 or
		// 1.
		return GetAttackValueChange(card);
	}

	

}
