/*
 * Defines a common 3-cost attachment ability cast on one enemy ally, chosen from the shared
 * attachment target helper. Once attached, it affects that ally only. GetDamageReduction returns
 * the damage negated, so 4 incoming damage gives -4, and CannotReduceAnyDamageAtAll reports true.
 * Both checks return 0 or false instead when the ally is immune to enemy attachments.
 */
using System.Collections.Generic;

public class VisionOfEndia : SpecificCard {

	public VisionOfEndia() : base() {
	}

	public override void Init() {
		parent.cardName = "Vision of Endia";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	public override bool CanCast() {
		return ( GetTargets().Count > 0 );
	}

	public override List<QuasaRelCard> GetTargets() {
		return GetTargets_EnemyAllies_ForAttachment();
	}
	public override int NumberOfTargets() {
		return 1;
	}

	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
		parent.attachedTo = targets[0];
	}
	
	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != parent.attachedTo) return 0;
		if ( GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo) ) {
			return 0;
		}
		return -damage;
	}

	public override bool CannotReduceAnyDamageAtAll(QuasaRelCard check) {
		if ( parent.attachedTo != check ) {
			return false;
		}
		if ( GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo) ) {
			return false;
		}
		return true;
	}

}
