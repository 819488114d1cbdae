/*
 * A Mage artifact with three durability. Its ability discards an ally card from its owner's hand
 * and, when a second target is picked, grows a friendly Homunculus ally by one attack and one
 * health. Targeting runs in two steps: GetAbilityTargets offers allies in hand while no target is
 * chosen, and Homunculus allies once one is. OnUseAbility spends one durability and clears the
 * targets for the next use.
 */
using System.Collections.Generic;
using UnityEngine;

public class AbominationFactory : SpecificCard {
	
    public AbominationFactory() {}

    override public void Init() {
        parent.cardName = "Abomination Factory";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
        parent.durability = 3;
		parent.usesDurability = true;
    }

    public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override List<QuasaRelCard> GetAbilityTargets () {
		List<QuasaRelCard> toReturn = new List<QuasaRelCard>();
		
		// Which list is built depends on how many targets are already chosen, so StartTargeting
		// must clear targets before the first pick.
		if (targets.Count == 0) {
			for (int i=0; i<GameModel.HandCount(); i++) {
				QuasaRelCard card = GameModel.GetHand(i);
				if (card.cardType == CardTypeEnum.Ally) {
					toReturn.Add(card);
				}
			}
		}
		else {
			for (int i=0; i<GameModel.AlliesCount(); i++) {
				QuasaRelCard card = GameModel.GetAlly(i);
				if (card.cardSubType == CardSubTypeEnum.Homunculus && card.CanBeTargetedBy(parent)) {
					toReturn.Add(card);
				}
			}
		}
		
		return toReturn;
	}
	
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

    public override void OnUseAbility() {
		GameModel.RemoveHand(targets[0]);
		GameModel.AddGraveyard(targets[0]);
		GameModel.OnDiscardFromHand(parent.ownerSide, targets[0]);
		
		// The discard happens even with a single target; the buff needs both.
		if (targets.Count == 2) {
			targets[1].GainBaseAttack(1);
			targets[1].GainHealth(1);
		}
		
		parent.DecreaseDurability();
		targets.Clear();
	}
	
	public override int AbilityCost () {
		return 1;
	}
	
	public override int NumberOfAbilityTargets () {
		return 2;
	}
	
	public override void StartTargeting() {
		targets.Clear();
        MoveCameraToPlayer();
    }
}
