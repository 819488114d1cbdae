/*
 * Defines a common Priest attachment costing 1 that gives one friendly ally +1 attack and goes
 * back to hand at the end of its owner's turn.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using System.Collections.Generic;
using SharpUnit;
using HiddenObjective;

public class ForUnaxio : SpecificCard {

    public ForUnaxio() {
    }

    public override void Init () {
		parent.cardName = "For Unaxio!";
		
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		
		parent.castCost = 1;
	}
	
	public override bool CanCast() {
		return GetTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetTargets() {
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
	
		MoveToCastPosition();
        MoveCameraToPlayer();
	}
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
		
		targets[0].UpdateAttack();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (card != parent.attachedTo)
		{
			return 0;
		}
		
		return 1;
	}
	
	public override void OnTurnEnd() {
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return;
		}
	
		// It returns only while the hand holds fewer than 7 cards. With a full hand it stays
		// attached and keeps giving its +1.
		if (GameModel.HandCount() < 7)
		{
			parent.attachedTo.RemoveAttachedCard(parent);
			GameModel.AddHand(parent);
			
			parent.ResetCard();
		}
	}
}
