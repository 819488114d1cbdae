/*
 * Defines a one-cost warrior attachment that raises the attack of the friendly ally it is attached
 * to: by 2 when that ally is its side's only ally, and by 1 otherwise. OnCast attaches the card
 * and recomputes the ally's attack. Detatch, OnTurnStart and OnSummoned keep the bonus current
 * through the destroyed flag and further UpdateAttack calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class AlertAndAbleCard : SpecificCard {

/// <summary>
/// Set once the attachment is detached or expiring, so that GetAttackValueChange stops adding its
/// bonus; OnCast clears it again for each new cast.
/// </summary>
private bool destroyed = false;

public AlertAndAbleCard() : base() {}

public override void Init()
{
	parent.cardName = "Alert and Able";
	parent.rarity = RarityEnum.Common;
	
	parent.usableBy = UsableBy.Warrior;
	
	parent.cardType = CardTypeEnum.Ability;
	parent.cardSubType = CardSubTypeEnum.Attachment;
	
	parent.castCost = 1;
}

public override int NumberOfTargets ()
{
	return (1);
}

public override bool CanCast ()
{
	return (GetTargets ().Count > 0);
}

public override List <QuasaRelCard> GetTargets ()
{
	return (GetTargets_FriendlyAllies_ForAttachment ());
}

public override void StartTargeting ()
{
	// Clear previous targets
	targets.Clear ();
	
	MoveToCastPosition ();
	
	MoveCameraToPlayer ();
}

public override void OnCast ()
{
	destroyed = false;
	
	targets[0].AttachCard (parent);
	
	// Attack is recomputed right after attaching, so the bonus takes effect at once.
	targets[0].UpdateAttack();
}

public override bool CheckIsDefender(QuasaRelCard checkCard, QuasaRelCard attacker)
{
	if (checkCard != parent.attachedTo)
		return (false);
	
	return (true);
}

public override int GetAttackValueChange(QuasaRelCard card)
{
	if (destroyed)
		return (0);
	
	if (card != parent.attachedTo)
		return (0);
	
	// Example: if the host's side has a single ally the bonus is 2; with three allies it is 1.
	if (GameModel.AlliesCount (parent.attachedTo.ownerSide) == 1)
		return (2);
	
	return (1);
}

public override void Detatch (bool dontKill, bool parentLeftPlay)
{
	if(parent.gameObject)
		parent.gameObject.transform.parent = null;
	
	// Saved before the link is removed, so the former host can still recompute its attack at the
	// end.
	QuasaRelCard oldAttachTo = parent.attachedTo;
	
	// Remove the link from the attach to card.
	parent.attachedTo.attachedCards.Remove(parent);
	
	destroyed = true;
	
	if (!dontKill)
		parent.DestroyCard ();
	
	oldAttachTo.UpdateAttack ();
}

public override void OnTurnStart ()
{
	// Flagged before the lethal damage, so GetAttackValueChange already returns 0 while the card
	// is being removed.
	destroyed = true;
	
	parent.Damage (99);
}

public override void OnSummoned (QuasaRelCard card)
{
	// A newly summoned ally changes the ally count that the bonus depends on, so the host's attack
	// is recomputed.
	if (parent.attachedTo != null)
	{
		parent.attachedTo.UpdateAttack ();
	}
}

}
