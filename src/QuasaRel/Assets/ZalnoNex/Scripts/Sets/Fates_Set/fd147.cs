/*
 * Mark of the Feared is a 3-cost attachment for any targetable ally on either side that does not
 * already carry a copy of it. It gives that ally +3 attack and -3 health through
 * GetAttackValueChange and GetHealthValueChange. OnCast therefore has to make the target recompute
 * both values right after attaching. An ally on the other side that is immune to enemy attachments
 * gets neither change.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarkOfTheFeared : SpecificCard
{
	public MarkOfTheFeared()
	{
	}
	
	public override void Init ()
	{
		parent.cardName = "Mark of the Feared";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override bool CanCast ()
	{
		return GetTargets().Count > 0;
	}

	public override List<QuasaRelCard> GetTargets ()
	{
		List<QuasaRelCard> retVal = new List<QuasaRelCard>();
		for(int i=0; i<GameModel.AlliesCount(null); i++)
		{
			bool skipMe = false;
			QuasaRelCard card = GameModel.GetAlly(i);
			// A copy is recognised by matching cardNumber and cardSet rather than by reference, so
			// any second Mark is refused while one is already attached.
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

		// Both values are recomputed because the mark changes attack and health together; skipping
		// one would leave a stale stat.
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}

	public override int GetAttackValueChange (QuasaRelCard card)
	{
		if(card != parent.attachedTo)
		{
			return 0;
		}

		// Immunity is consulted only when the ally is not on the mark owner's side, so a friendly
		// ally always gets the changes; for example, a 2/5 ally becomes 5/2.
		if(parent.attachedTo.ownerSide != parent.ownerSide && GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return 0;
		}

		return 3;
	}
	
	public override int GetHealthValueChange (QuasaRelCard card)
	{

		if(card != parent.attachedTo)
		{
			return 0;
		}
		
		if(parent.attachedTo.ownerSide != parent.ownerSide && GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return 0;
		}

		// The same immunity rule as for attack applies, so the two changes are always either both
		// given or both withheld.
		return -3;
	}

	

}
