/*
 * Defines a Shadow Ravager ally with a two-target ability that costs 1. The first pick is an
 * attachment owned by this card's side, or a targetable Item or Ability in the GetItem list; the
 * second pick is any enemy. Using the ability deals 99 damage to the first pick, and 4 Fire damage
 * to the second only if the first could be destroyed.
 */
using System.Collections.Generic;

public class HellfireBesieger : SpecificCard {
    public HellfireBesieger(){
    }

    public override void Init() {
        parent.cardName = "Hellfire Besieger";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 6;
        parent.attackType = AttackTypeEnum.Fire;
    }

    public override int NumberOfAbilityTargets() {
        return 2;
    }
    public override List<QuasaRelCard> GetAbilityTargets() {
        if (targets.Count == 0) {
            List<QuasaRelCard> tempTargets = new List<QuasaRelCard>();
            tempTargets = GetTargets_AllAttachments(parent);
            // Removing from the list while walking it would skip the next entry, so i is stepped
            // back. For example, in [mine, theirs, mine], removing index 1 shifts the last card to
            // index 1, which the loop then visits.
            for (int i = 0; i < tempTargets.Count; i++) {
                QuasaRelCard tempCard = tempTargets[i];
                if (tempCard.ownerSide != parent.ownerSide) {
                    tempTargets.Remove(tempCard);
                    i--;
                }
            }
            for (int i = 0; i < GameModel.ItemsCount(); i++) {
                QuasaRelCard tempCard = GameModel.GetItem(i);
                if (tempCard.cardType == CardTypeEnum.Item || tempCard.cardType == CardTypeEnum.Ability) {
                    if (tempCard.CanBeTargetedBy(parent)) {
                        tempTargets.Add(tempCard);
						
					}
                }
				
            }
            return tempTargets;
        } else {
            MoveCameraToEnemy();
            return GetTargets_AllEnemies();
        }
    }

	public override int AbilityCost() {
			return 1;
	}
	
    public override void StartTargeting() {
        targets.Clear();
		MoveCameraToPlayer();
			
	}

    public override bool CanUseAbility() {
        if (GetAbilityTargets().Count == 0) {
            return false;
        }
        return true;
    }

    public override void OnUseAbility() {
        // Whether the first target can be destroyed is read before the 99 damage lands, so the
        // check reflects that target as it was when chosen.
        bool destroyedItem = false;
        if (targets.Count > 0) {
            if (GameModel.CheckCanItemBeDestroyed(targets[0])) {
                destroyedItem = true;
            }
        }
        if (targets.Count > 0) {
            targets[0].Damage(99, 0.0f, parent);
        }
        if (targets.Count > 1 && destroyedItem) {
            targets[1].Damage(4, 0.5f, parent, false, false, AttackTypeEnum.Fire);
        }
        targets.Clear();
    }
}
