/*
 * A Warrior attachment placed on an enemy ally that lowers its attack and health by 3 each, unless
 * the bearer is immune to enemy attachments, and that damages a hero for 2 when it comes off. The
 * hero hit is the one on sideToDamageOnRemoval. That field records the bearer's owner at cast and
 * is refreshed before each card cast and at each turn start and end.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnslaveTheBeast : SpecificCard {

    /// <summary>
    /// Holds a side read earlier rather than at removal, so the damage goes to the owner recorded
    /// at the last refresh.
    /// </summary>
    int sideToDamageOnRemoval;

    public EnslaveTheBeast() {}

    override public void Init() {
        parent.cardName = "Enslave the Beast";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 4;
    }

    public override void OnBeforeCardCast(QuasaRelCard dummy1, bool dummy2) {
        sideToDamageOnRemoval = parent.attachedTo.ownerSide;
    }

    public override void OnTurnStart() {
        sideToDamageOnRemoval = parent.attachedTo.ownerSide;
    }

    public override void OnTurnEnd() {
        sideToDamageOnRemoval = parent.attachedTo.ownerSide;
    }

    public override bool CanCast() {
		return GetTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetTargets () {
		return GetTargets_EnemyAllies_ForAttachment();
	}

	public override int NumberOfTargets () {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
        MoveCameraToEnemy();
    }
	
	public override void OnCast () {
		targets[0].AttachCard(parent);
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
        sideToDamageOnRemoval = targets[0].ownerSide;
	}

    public override int GetAttackValueChange (QuasaRelCard card) {
        if (card != parent.attachedTo) {
            return 0;
        }
        else if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)) {
            return 0;
        }
        return -3;
    }

    public override int GetHealthValueChange (QuasaRelCard card) {
        if (card != parent.attachedTo) {
            return 0;
        }
        else if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo)) {
            return 0;
        }
        return -3;
    }

    public override void Detatch(bool dontKill, bool parentLeftPlay) {
        if (parent.gameObject) {
            parent.gameObject.transform.parent = null;	
        }
        
        QuasaRelCard attachedTo = parent.attachedTo;
        
        // Detaching unparents the card object, removes it from the bearer and destroys it unless
        // dontKill is set. It then recalculates the bearer's stats so the -3 modifiers drop away
        // before the hero is hit.
        attachedTo.attachedCards.Remove(parent);
        if (!dontKill) {
            parent.DestroyCard();
        }
        
        attachedTo.UpdateAttack();
        attachedTo.UpdateHealth();
        GameModel.GetHero(sideToDamageOnRemoval).Damage(2, 0.5f, parent);
    }
}
