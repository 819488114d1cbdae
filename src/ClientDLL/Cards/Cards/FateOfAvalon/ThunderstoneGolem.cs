/// <summary>
/// Mage electric homunculus ally (cost 4, 3/5) that ignores electric damage to itself. It grows
/// from electric damage dealt by Ability cards or by sourceless effects, at most once per turn. The
/// turn hooks clear hasTriggeredThisTurn at both turn start and turn end.
/// </summary>
public class ThunderstoneGolem : SpecificCard {

    /// <summary>
    /// OnDamage sets this after a growth. While it is true, further electric damage in the same
    /// turn is ignored.
    /// </summary>
    private bool hasTriggeredThisTurn;

    public ThunderstoneGolem() {
    }

    public override void Init() {
        this.parent.cardName = "Thunderstone Golem";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Mage;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.cardSubType = CardSubTypeEnum.Homunculus;
        this.parent.castCost = 4;
        this.parent.attack = 3;
        this.parent.maxHealth = 5;
        this.hasTriggeredThisTurn = false;
        this.parent.attackType = AttackTypeEnum.Electric;
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
        if (!GameModel.CheckCanUsePassiveAbilities(this.parent)) {
            return 0;
        }
        if (check != this.parent) {
            return 0;
        }
        // Electric damage to the golem is reduced by more than its amount, so 4 damage gives a
        // reduction of 103. Other damage types pass through unchanged.
        if (damageType == AttackTypeEnum.Electric) {
            return damage + 99;
        } else {
            return 0;
        }
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
        if (!GameModel.CheckCanUsePassiveAbilities(this.parent)) {
            return;
        }
        // Damage with no source counts, and so does damage from an Ability card. Any source whose
        // type is not Ability is ignored.
        if (di.source != null && di.source.cardType != CardTypeEnum.Ability) {
            return;
        }
        if (this.hasTriggeredThisTurn) {
            return;
        }
        if (this.parent.curHealth == 0) {
            return;
        }
        // This is skipped when the golem itself takes damage equal to or above its current health,
        // such as 3 damage at 3 health. Damage to other cards can still trigger growth.
        if (this.parent == damagedCard && di.damage >= this.parent.curHealth) {
            return;
        }
        if (di.damageType == AttackTypeEnum.Electric && di.damage > 0) {
            this.parent.GainBaseAttack(1);
            this.parent.GainHealth(1);
            this.hasTriggeredThisTurn = true;
        }
    }

    public override void OnTurnStart() {
        this.hasTriggeredThisTurn = false;
    }

    public override void OnTurnEnd() {
        this.hasTriggeredThisTurn = false;
    }
}
