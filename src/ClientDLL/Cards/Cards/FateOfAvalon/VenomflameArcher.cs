/*
 * Hunter bow ally (cost 3, 3/4) that uses shadow energy. Its ability costs 1 and poisons one enemy
 * ally and sets it on fire, with the archer as the source of both.
 */
using System.Collections.Generic;

public class VenomflameArcher : SpecificCard {

    public VenomflameArcher() {
    }

    public override void Init() {
        this.parent.cardName = "Venomflame Archer";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 3;
        this.parent.attack = 3;
        this.parent.maxHealth = 4;
        this.parent.attackType = AttackTypeEnum.Bow;
        this.parent.usesShadowEnergy = true;
    }

    public override int AbilityCost() {
        return 1;
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }
    public override List<QuasaRelCard> GetAbilityTargets() {
        return GetTargets_EnemyAllies();
    }

    public override bool CanUseAbility() {
        // The ability is available only while at least one enemy ally can be targeted.
        return GetAbilityTargets().Count > 0;
    }

    public override void OnUseAbility() {
        // A target immune to shadow abilities gets neither the poison nor the fire.
        if (!this.targets[0].cardScript.IsImmuneToShadowAbilities()) {
            this.targets[0].Poison(this.parent);
            this.targets[0].SetOnFire(this.parent);
        }
    }
}
