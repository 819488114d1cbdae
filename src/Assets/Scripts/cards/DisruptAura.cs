/*
 * Returns an attachment to its original owner's hand when that hand has room. It first deals 1
 * damage, with the caster's hero as source, to the ally or stealther the attachment sits on.
 * GetTargets and OnCast both apply the same hand-size rule through CheckHandSize.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisruptAura : SpecificCard {
	public DisruptAura()
	{
		
	}
	
	// Override this method to initialize this card
	public override void Init()
	{
		// Card info
		parent.cardName = "Disrupt Aura";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		
		// Card type
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
		if( GetTargets().Count > 0 )
			return true;
		
		return false;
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
	
	public bool CheckHandSize( QuasaRelCard card )
	{
		// The limit is 7, raised to 8 when the original owner is the current side: a hand of 7
		// passes for the current side (7 < 8) but fails for the other side (7 < 7 is false).
		int max = 7;
		
		if( card.originalOwner == GameModel.CurSide() )
			max = 8;
		
		if( GameModel.HandCount(card.originalOwner) < max )
			return true;
		
		return false;
	}
	
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> validTargets = GetTargets_AllAttachments(parent);
		
		for(int i = 0; i < validTargets.Count; i++)
		{
			if( CheckHandSize(validTargets[i]) == false )
			{
				// Decrementing i keeps the card that slides into slot i from being skipped.
				validTargets.RemoveAt(i);
				i--;
			}
		}
		
		return validTargets;
	}
	
	public override void OnCast()
	{
		MoveCastCardToGraveyard();
		
		// If the attachment is on an ally or stealther, then do 1 damage to that card
		if( targets[0].attachedTo != null && (targets[0].attachedTo.cardType == CardTypeEnum.Stealther || targets[0].attachedTo.cardType == CardTypeEnum.Ally) )
			targets[0].attachedTo.Damage(1,0,GameModel.GetHero());
		
		if( CheckHandSize(targets[0]) )
			targets[0].ReturnToHand();
	}
}
