/*
 * Implements an attachment that deals 2 electric damage to an enemy ally on cast. While attached,
 * it blocks that ally's active and passive abilities unless the ally is immune to enemy
 * attachments.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShockingGrasp : SpecificCard {
	public ShockingGrasp() {
	}

	public override void Init () {
	  parent.cardName = "Shocking Grasp";
	  parent.rarity = RarityEnum.Common;
	  parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}

	public override bool CanCast () {
		return GetTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetTargets () {
		return GetTargets_EnemyAllies_ForAttachment();
	}
	
	public override int NumberOfTargets () {
		return 1;
	}

	public override void StartTargeting () {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}
	
	public override void OnCast () {
		targets[0].AttachCard(parent);
		// The card attaches before the immunity check, so an immune ally still carries it but
		// takes no damage.
		parent.attachedTo = targets[0];
		if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)) {
		  return;
		}
		targets[0].Damage(2, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Electric);
	}
	
	/// <summary>
	/// This hook is asked about every card. Only the host is blocked, and immunity lifts the block;
	/// the passive check below follows the same rule.
	/// </summary>
	public override bool CheckCanUseAbilities(QuasaRelCard card) {
	  if (card != parent.attachedTo) {
	    return true;
	  }
	  if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)) {
	    return true;
	  }
	  return false;
	}

	public override bool CheckCanUsePassiveAbilities(QuasaRelCard card) {
	  if (card != parent.attachedTo) {
	    return true;
	  }
	  if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)) {
	    return true;
	  }
	  return false;
	}
}
