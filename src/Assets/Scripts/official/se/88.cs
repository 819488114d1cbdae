/*
 * Attachment ability placed on a friendly ally. While it is attached, each time that ally deals
 * attack damage to a target other than lastTarget, its owner draws a card, and the ally is
 * reported as having ambush. lastTarget is cleared on turn start and on entering combat. The AI
 * casts it only when some friendly ally costs 3 or more.
 */
using UnityEngine;
using System.Collections.Generic;

/***********************************
 * Surprise Attack
 * Ability 3
 * Common
 * Hunter
 * Assign an ally.
 * While this ability is in play any time this ally deals attack damage, you draw a card.
 */

public class SurpriseAttackCard : SpecificCard
{
	QuasaRelCard lastTarget; // Set to null when turn starts
	public SurpriseAttackCard()
	{
	}
	
	/////////////////////////
	
	public override void Init()
	{
		parent.cardName = "Surprise Attack";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		parent.attachedTo = targets[0];
	}
	
	public override int NumberOfTargets() { return 1; }
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override void OnTurnStart()
	{
		lastTarget = null;
	}
	public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
	{
		if (attacker == parent.attachedTo && target != lastTarget)
		{
			GameModel.Draw(parent.ownerSide);
		}
	}
	public override void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target)
	{
		lastTarget = null;
	}
	
	/// <summary>
	/// Detaching clears targets and unparents the card's game object so it no longer follows the
	/// ally's transform. It then removes the card from the ally's attachedCards and destroys it
	/// unless dontKill is set.
	/// </summary>
	public override void Detatch(bool dontKill = false, bool parentLeftPlay = false)
	{
    	targets.Clear();

		if (parent.gameObject)
			parent.gameObject.transform.parent = null;
		QuasaRelCard card = parent.attachedTo;
		card.attachedCards.Remove(parent);
		if (!dontKill)
			parent.DestroyCard();
	}

	public override bool CheckHasAmbush(QuasaRelCard check)
	{
		if (check != parent.attachedTo)
			return false;
		return true;
	}
	public override float AI_ActionScore()
	{
		if (!CanCast())
			return -100f;
		QuasaRelCard bestTarget = AI_PickBestTarget();
		if (bestTarget != null && bestTarget.castCost >= 3)
			return 100f; // probably quite good, since it can draw more than one
		return -100f; // don't bother for cheap guys
	}
	/// <summary>
	/// Picks the friendly ally with the highest castCost, and ties keep the earlier ally. Allies
	/// costing 0 are never picked, so the result is null when no ally costs more than 0. Example:
	/// costs 2, 4, 4 pick the first 4-cost ally.
	/// </summary>
	public override QuasaRelCard AI_PickBestTarget()
	{
		QuasaRelCard bestCard = null;
		int bestCost = 0;
		for (int i = 0; i < GameModel.AlliesCount(); ++i)
		{
			QuasaRelCard card = GameModel.GetAlly(i);
			if (card.castCost > bestCost)
			{
				bestCard = card;
				bestCost = card.castCost;
			}
		}
		return bestCard;
	}
}
