/*
 * A Mage attachment placed on an enemy artifact that burns the artifact owner's hero for 1 Fire
 * damage on each turn start call and for 3 Fire damage when it is detached. The damage source in
 * both cases is this card's owner's hero.
 */
using System.Collections.Generic;
using UnityEngine;

public class IncendiaryCurse : SpecificCard {
	
    public IncendiaryCurse() {}

    override public void Init() {
        parent.cardName = "Incendiary Curse";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
    }

	public override bool CanCast () {
		return GetTargets().Count > 0;
	}
	
    public override List<QuasaRelCard> GetTargets () {
		return GetTargets_AllEnemyArtifacts_ForAttachment();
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
        // attachedTo is set here as well, since OnTurnStart and Detatch read it to find the side
        // to burn.
        parent.attachedTo = targets[0];
    }

	public override void OnTurnStart () {
        GameModel.GetHero(parent.attachedTo.ownerSide).Damage(1, 0.2f, GameModel.GetHero(parent.ownerSide), false, false, AttackTypeEnum.Fire);
	}

    public override void Detatch(bool dontKill, bool parentLeftPlay) {
        if (parent.gameObject) {
            parent.gameObject.transform.parent = null;	
        }
        
        QuasaRelCard attachedTo = parent.attachedTo;
        
        attachedTo.attachedCards.Remove(parent);
        if (!dontKill) {
            parent.DestroyCard();
        }
        
        // The side is read from the bearer at removal time, and no stats are refreshed because
        // this card changes none.
        GameModel.GetHero(attachedTo.ownerSide).Damage(3, 0.5f, GameModel.GetHero(parent.ownerSide), false, false, AttackTypeEnum.Fire);
    }
}
