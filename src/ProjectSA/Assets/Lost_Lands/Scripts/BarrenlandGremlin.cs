/*
 * Defines a neutral Homunculus ally that costs 1 and has 0 attack and 3 health, and that grows by
 * wearing down items. Its free single-target ability offers targetable Item cards that still have
 * durability. Using it lowers the chosen item's durability and gives this card 1 base attack.
 */
using System.Collections.Generic;

public class BarrenlandGremlin : SpecificCard {
    public BarrenlandGremlin(){
		
    }

    public override void Init() {
        parent.cardName = "Barrenland Gremlin";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.castCost = 1;
        parent.attack = 0;
        parent.maxHealth = 3;
        parent.attackType = AttackTypeEnum.Claw;
		parent.usesShadowEnergy = true;
    }
    public override int NumberOfAbilityTargets() {
        return 1;
    }
    public override bool CanUseAbility() {
        return GetAbilityTargets().Count > 0;
    }

	public override int AbilityCost() {
			return 0;
	}
	
	public override void StartTargeting() {
			targets.Clear();
			MoveToCastPosition();
			MoveCameraToPlayer();
			
	}

    /// <summary>
    /// Only Item cards that report actual durability qualify, so an item whose durability can no
    /// longer drop is never offered. An empty list also makes CanUseAbility false.
    /// </summary>
    public override List<QuasaRelCard> GetAbilityTargets() {
        List<QuasaRelCard> tempTargets = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.ItemsCount(); i++) {
            QuasaRelCard tempCard = GameModel.GetItem(i);
            if (tempCard.CanBeTargetedBy(parent) && tempCard.cardType == CardTypeEnum.Item && tempCard.HasActualDurability()) {
                tempTargets.Add(tempCard);
            }
        }
        return tempTargets;
    }
    public override void OnUseAbility() {
        // Each use trades one durability point for one base attack point. For example, three uses
        // take the Gremlin from 0 to 3 base attack.
        if (targets.Count > 0) {
            targets[0].DecreaseDurability();
            parent.GainBaseAttack(1);
        }
        targets.Clear();
    }
}
