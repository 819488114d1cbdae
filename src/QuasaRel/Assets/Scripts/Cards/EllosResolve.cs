/*
 * A Warrior attachment that gives a friendly ally +1 attack, +1 health and 2 less combat damage
 * taken. GetTargets lists allies that can be targeted and do not already carry a copy of this
 * card. OnCast attaches the card and refreshes the bearer's stats so the modifiers apply at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class EllosResolve : SpecificCard {
	
    public EllosResolve() {}

    override public void Init() {
        parent.cardName = "Ellos' Resolve";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override bool CanCast () {
		return GetTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetTargets () {
		List<QuasaRelCard> toReturn = new List<QuasaRelCard>();
		for (int j=0; j<GameModel.AlliesCount(); j++) {
			bool alreadyAttached = false;
			QuasaRelCard card = GameModel.GetAlly(j);
			for (int i=0; i<card.attachedCards.Count; i++) {
				QuasaRelCard attachment = card.attachedCards[i];
				// Copies are matched by cardNumber and cardSet, not by instance, so a second
				// Ellos' Resolve on the same ally is refused.
				if (attachment.cardNumber == parent.cardNumber && attachment.cardSet == parent.cardSet) {
					alreadyAttached = true;
				}
			}
			if (!alreadyAttached && card.CanBeTargetedBy(null)) {
				toReturn.Add(card);
			}
		}
		return toReturn;
	}
	
	public override int NumberOfTargets () {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
        MoveCameraToPlayer();        
    }
	
	public override void OnCast () {
		targets[0].AttachCard(parent);
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}

    public override int GetAttackValueChange (QuasaRelCard card) {
        return (card == parent.attachedTo) ? 1 : 0;
    }

    public override int GetHealthValueChange (QuasaRelCard card) {
        return (card == parent.attachedTo) ? 1 : 0;
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
        // Only combat damage to the bearer is reduced, and the 2 is returned whatever the damage
        // amount.
        return (check == parent.attachedTo && isCombatDamage) ? 2 : 0;
    }
}
