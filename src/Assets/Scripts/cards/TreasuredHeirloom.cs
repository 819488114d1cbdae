/*
 * Attaches to a friendly ally for +1 attack, and when it comes off without dontKill set, its owner
 * draws two cards. CanCast only requires at least one target from the shared friendly-ally
 * attachment list.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasuredHeirloom : SpecificCard {
	public TreasuredHeirloom()
	{
		
	}
	
	// Override this method to initialize this card
	public override void Init()
	{
		// Card info
		parent.cardName = "Treasured Heirloom";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		
		// Card type
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override bool CanCast()
	{
		if( GetTargets().Count > 0 )
			return true;
		
		return false;
	}
	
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
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		// Attack is updated only after attaching; GetAttackValueChange gives its +1 solely to
		// parent.attachedTo.
		targets[0].UpdateAttack();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if( card != parent.attachedTo ) // Not the card this one is attached to
			return 0;
		
		return 1;
	}
	
	public override void Detatch(bool dontKill, bool parentLeftPlay)
	{
		// Both draws go to parent.ownerSide and happen before base.Detatch runs.
		if( dontKill == false )
		{
			GameModel.Draw(parent.ownerSide);
			GameModel.Draw(parent.ownerSide);
		}
		
		base.Detatch(dontKill, parentLeftPlay);
	}
}
