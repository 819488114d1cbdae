/*
 * A Warrior artifact whose ability, costing 1, gives a friendly Ravager or Warrior ally +2 attack
 * until the next turn start. On its own destruction it deals 2 damage to the weakest enemy ally.
 * The chosen ally is kept in abilityTarget, which GetAttackValueChange reads and OnTurnStart
 * clears.
 */
using System.Collections.Generic;
using UnityEngine;

public class CrownOfAges : SpecificCard {
    private QuasaRelCard abilityTarget;

    public CrownOfAges() {}

    override public void Init() {
        parent.cardName = "Crown of Ages";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
    }

    override public void OnDestroyed(QuasaRelCard card) {
        if (card != parent) {
            return;
        }
		
		QuasaRelCard toHit = null;
		// 999 acts as an upper bound, and allies at zero health or less are skipped. The strict
		// comparison keeps the first ally found on a tie: with enemy healths 3, 1, 1 the first
		// 1-health ally is hit, and with no enemy allies nothing is.
		int lowHealth = 999;
		for (int i=0; i<GameModel.AlliesCount(1-parent.ownerSide); i++) {
			QuasaRelCard ally = GameModel.GetAlly(1-parent.ownerSide, i);
			if (ally.curHealth > 0 && ally.curHealth < lowHealth) {
				toHit = ally;
				lowHealth = ally.curHealth;
			}
		}
		if (toHit != null)
			toHit.Damage(2);
    }
	
	public override int AbilityCost () {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CanUseAbility () {
		return GetAbilityTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets () {
		List<QuasaRelCard> toReturn = new List<QuasaRelCard>();
		for (int i=0; i<GameModel.AlliesCount(); i++) {
			QuasaRelCard card = GameModel.GetAlly(i);
			if (card.cardSubType == CardSubTypeEnum.Ravager || card.usableBy == UsableBy.Warrior) {
				if (card.CanBeTargetedBy(parent)) {
					toReturn.Add(card);
				}
			}
		}
		return toReturn;
	}
	
	public override void StartTargeting () {
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override void OnUseAbility () {
		abilityTarget = targets[0];
	}
	
	public override void OnTurnStart () {
		abilityTarget = null;
	}
	
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (card == abilityTarget) {
			return 2;
		}
		return 0;
	}
}
