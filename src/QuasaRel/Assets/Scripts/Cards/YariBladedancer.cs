/*
 * A Yari ally whose free ability lends its attack to another friendly ally and fully exhausts the
 * Bladedancer. The chosen ally is held in usedOn, which GetAttackValueChange reads. usedOn is
 * cleared at turn end or when that card is reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class YariBladedancer : SpecificCard {
	
	QuasaRelCard usedOn;
	
    public YariBladedancer() {}

    override public void Init() {
        parent.cardName = "Yari Bladedancer";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Yari;
        parent.castCost = 2;
        parent.attack = 2;
        parent.maxHealth = 3;
    }

	public override int AbilityCost () {
		return 0;
	}
	
	public override bool CanUseAbility () {
		return GetAbilityTargets().Count > 0;
	}
	
	public override int NumberOfAbilityTargets () {
		return 1;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets () {
		List<QuasaRelCard> toReturn = new List<QuasaRelCard>();
		for (int i=0; i<GameModel.AlliesCount(); i++) {
			QuasaRelCard card = GameModel.GetAlly(i);
			// The Bladedancer cannot pick itself.
			if (card != parent && card.CanBeTargetedBy(parent)) {
				toReturn.Add (card);
			}
		}
		return toReturn;
	}
	
	public override void StartTargeting () {
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override void OnUseAbility () {
		usedOn = targets[0];
		parent.SetFullyExhausted(true);
		usedOn.UpdateAttack();
	}
	
	public override void OnTurnEnd () {
		usedOn = null;
	}
	
    public override int GetAttackValueChange (QuasaRelCard card) {
		if (usedOn != card) {
			return 0;
		}
		// The bonus equals the attack field, 2 from Init, so an ally with 3 attack is given a
		// change of +2.
		return parent.attack;
		
	}

    public override void OnCardReset (QuasaRelCard card) {
		if (card == usedOn) {
			usedOn = null;
		}
		
	}	
}
