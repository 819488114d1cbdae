/*
 * Mage artifact item that uses shadow energy. Its ability costs 2 and hits one enemy ally for 1
 * ice damage and a freeze of 1, unless the target is immune to shadow abilities. As a passive, it
 * freezes for 1 any ally that survives non-zero combat damage from its owner's hero.
 */
using System.Collections.Generic;

public class UrigonsFang : SpecificCard {
    public UrigonsFang() {
    }

    public override void Init() {
        this.parent.cardName = "Urigon's Fang";
        this.parent.rarity = RarityEnum.Uncommon;
        this.parent.usableBy = UsableBy.Mage;
        this.parent.cardType = CardTypeEnum.Item;
        this.parent.cardSubType = CardSubTypeEnum.Artifact;
        this.parent.usesShadowEnergy = true;
        this.parent.castCost = 3;
    }

    public override int AbilityCost() {
        return 2;
    }

    public override bool CanUseAbility() {
        return GetAbilityTargets().Count > 0;
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }

    public override List<QuasaRelCard> GetAbilityTargets() {
        return GetTargets_EnemyAllies();
    }

    public override void OnUseAbility() {
        // An immune target takes neither the damage nor the freeze.
        if (!this.targets[0].cardScript.IsImmuneToShadowAbilities()) {
            DoEffect("sfx/IceShardEladwen", this.targets[0], 5.0f);
            this.targets[0].Damage(1, 4.0f, this.parent, false, false, AttackTypeEnum.Ice);
            this.targets[0].Freeze(1);
        }
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
        if (di.source != GameModel.GetHero(this.parent.ownerSide)) {
            return;
        }
        // Only combat damage counts, and health-reduction damage is excluded even in combat.
        if (!GameModel.gameData.inCombat || di.damageType == AttackTypeEnum.HealthReduction) {
            return;
        }
        if (di.damage == 0) {
            return;
        }
        // An ally at 3 health hit for 2 is frozen, while a hit for 3 or more is skipped.
        if (di.damage >= damagedCard.curHealth) { // Cannot kill the card
            return;
        }
        if (damagedCard.cardType != CardTypeEnum.Ally) {
            return;
        }
        damagedCard.Freeze(1);
    }
}
