/*
 * A Mage attachment on a friendly ally that takes 1 off every damage dealt to its bearer. It
 * sacrifices itself to cancel an enemy card or ability aimed at the bearer. OnBeforeCardCast sets
 * cancelCast, strips the targets and settles the cancelled card by kind before the Stoneskin takes
 * 99 damage.
 */
using System.Collections.Generic;
using UnityEngine;

public class Stoneskin : SpecificCard {
	
    public Stoneskin() {}

    override public void Init() {
        parent.cardName = "Stoneskin";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

	public override int NumberOfTargets () {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
        MoveCameraToPlayer();        
    }
	
	public override bool CanCast () {
		return GetTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetTargets () {
		return GetTargets_FriendlyAllies_ForAttachment();
	}

    public override void OnCast () {
		targets[0].AttachCard(parent);
    }

	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		return (check == parent.attachedTo) ? 1 : 0;
	}
    
	public override void OnBeforeCardCast(QuasaRelCard card, bool isAbility) {
		if (GameModel.gameData.cancelCast)
			return;
	
		if (card.ownerSide == parent.ownerSide) {
            return;
        }
		
		if (!card.cardScript.SelectedTargetsContains(parent.attachedTo)) {
			return;
		}

        if (GameModel.gameData.trapTriggered) {
            return;
        }

        if (!isAbility && card.cardType != CardTypeEnum.Ability && card.NumberOfTargets() == 0) {
            return;
        }
		
		GameModel.gameData.cancelCast = true;
		card.ClearTargets();
		
		// A cancelled Ability card goes to its original owner's graveyard, while another card
		// type, such as an ally, still runs OnCast with its targets cleared. A cancelled ability
		// use is unwound with OnCanceled, still reported through OnCardAbility and
		// OnUsedShadowEnergy, and left exhausted.
		if (!isAbility) {
			if (card.cardType == CardTypeEnum.Ability) {
                card.ownerSide = card.originalOwner;
				GameModel.AddGraveyard(card);
			}
			else {
				card.OnCast();
			}
		}
		else {
			card.cardScript.OnCanceled();
			GameModel.OnCardAbility(GameModel.gameData.attacker);
			if (GameModel.gameData.usedShadowEnergy) {
				Debug.Log ("OnUsedShadowEnergy called");
				GameModel.OnUsedShadowEnergy(GameModel.gameData.attacker);
			}
			card.SetAbilityExhausted(true);
		}
		
		// The shadow energy flag is saved so that any change caused by the Stoneskin's own
		// destruction is logged.
		bool previousUsedShadow = GameModel.gameData.usedShadowEnergy;
		parent.Damage(99);
		if (previousUsedShadow != GameModel.gameData.usedShadowEnergy) {
			Debug.Log ("**BORKY - how did usedShadowEnergy change?");
		}
	}
}
