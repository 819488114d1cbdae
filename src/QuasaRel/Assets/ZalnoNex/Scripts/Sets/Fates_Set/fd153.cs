/*
 * Curse of the Aldmor is a 2-cost neutral attachment for any targetable ally on either side that
 * does not already carry a copy, matched by cardNumber and cardSet. While it is attached, each
 * sustain check for the carrying ally takes 1 shadow energy from that ally's hero. With no shadow
 * energy left, the ally takes 99 damage and the check fails. An ally immune to enemy attachments
 * passes every check without paying.
 */
using UnityEngine;
using System.Collections.Generic;

public class CurseOfTheAldmor : SpecificCard
{
	public CurseOfTheAldmor()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Curse of the Aldmor";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> retVal = new List<QuasaRelCard>();
		for(int i=0; i<GameModel.AlliesCount(null); i++)
		{
			bool skipMe = false;
			QuasaRelCard card = GameModel.GetAlly(i);
			for(int j=0; j<card.attachedCards.Count; j++)
			{
				if(card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
				{
					skipMe = true;
				}
			}
			if(!skipMe && card.CanBeTargetedBy())
			{
				retVal.Add(card);
			}
		}
		for(int i=0; i<GameModel.EnemyAlliesCount(null); i++)
		{
			bool skipMe = false;
			QuasaRelCard card = GameModel.GetEnemyAlly(i);
			for(int j=0; j<card.attachedCards.Count; j++)
			{
				if(card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
				{
					skipMe = true;
				}
			}
			if(!skipMe && card.CanBeTargetedBy())
			{
				retVal.Add(card);
			}
		}
		return retVal;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
	}

	public override void OnCast()
	{
		targets[0].AttachCard(parent);
	}

	public override bool PaySustainCost (QuasaRelCard card)
	{
		// Here card is the ally being checked, so only the ally carrying this curse pays; every
		// other card passes.
		if(card != parent.attachedTo)
		{
			return true;
		}

		// Immunity is checked whichever side cast the curse, unlike Mark of the Feared, which
		// checks it only for allies on the other side.
		if(GameModel.CheckImmuneToEnemyAttachments(card))
		{
			return true;
		}

		if(GameModel.GetHero(card).shadowEnergy == 0)
		{
			card.Damage(99, 0.0f, GameModel.GetHero(card), false, false, AttackTypeEnum.None);
			return false;
		}
		
		// A hero with 2 shadow energy drops to 1; the value never goes below 0 here because the 0
		// case returns above.
		GameModel.GetHero(card).SetShadowEnergy(GameModel.GetHero(card).shadowEnergy - 1);
		return true;
	}
}
