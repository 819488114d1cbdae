/*
 * Defines a Hunter attachment that attaches to a bow weapon in play and raises that weapon's
 * attack by one. GetTargets scans the in-play items for eligible weapons. CanCast and the AI score
 * both depend on that list being non-empty. OnCast links the card and the weapon in both
 * directions, then refreshes the weapon's attack.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AimedShotCard : SpecificCard
{
	// Set up the card's upcast and visual attributes
	public override void Init()
	{
		parent.cardName 		= "Aimed Shot";
		parent.rarity			= RarityEnum.Common;
		parent.usableBy			= UsableBy.Hunter;
		parent.cardType			= CardTypeEnum.Ability;
		parent.cardSubType		= CardSubTypeEnum.Attachment;
		parent.castCost			= 2;
	}
	
	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
	}
	
	// Can target bow weapons in play that don't already have an Aimed Shot attached
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> itemList = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			QuasaRelCard card = GameModel.GetItem(i);
			if (card.cardSubType == CardSubTypeEnum.Weapon && 
				card.attackType == AttackTypeEnum.Bow)
			{
				bool hasTargetAlpha = true;
				// A weapon stays eligible unless one of its attached cards matches both number 81
				// and the Prophecies set; the loop keeps scanning after a match.
				for (int j = 0; j < card.attachedCards.Count; j++)
				{
					if (card.attachedCards[j].cardNumber == 81 && 
						card.attachedCards[j].cardSet == CardSet.Prophecies) hasTargetAlpha = false;
				}
				if (hasTargetAlpha) itemList.Add( card );
			}
		}
		return itemList;
	}
	
	public override void OnCast()
	{
		QuasaRelCard target = targets[0];
		
		// attach this card to the target
		parent.attachedTo = target;
		target.AttachCard(parent);
		// Runs after AttachCard, so the recomputed attack already sees this card in attachedCards,
		// which is where GetAttackValueChange looks for it.
		target.UpdateAttack();
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3);
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if (!(card.attachedCards.Contains(parent)))
		{
			return 0;
		}
		return 1;
	}
	
	public override float AI_ActionScore ()
	{
		if (CanCast()) return 120;
		return -200;
	}
}
