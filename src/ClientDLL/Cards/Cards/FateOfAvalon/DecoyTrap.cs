/// <summary>
/// Face-down Hunter trap item that cancels damage to one of its owner's allies, then damages itself
/// and reports the trigger through GameModel.TriggerTrap.
/// </summary>
public class DecoyTrap : SpecificCard {
    public DecoyTrap() {
    }

    public override void Init() {
        this.parent.cardName = "Decoy Trap";
        this.parent.rarity = RarityEnum.Uncommon;
        this.parent.usableBy = UsableBy.Hunter;
        this.parent.cardType = CardTypeEnum.Item;
        this.parent.cardSubType = CardSubTypeEnum.Trap;
        this.parent.castCost = 2;
        this.parent.isPlayedFaceDown = true;
    }

    public override void OnCast() {
        GameModel.AddItem(this.parent, null);
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
        if (GameModel.gameData.trapTriggered) {
            return 0;
        }
        if (damage <= 0) {
            return 0;
        }
        if (check.ownerSide != this.parent.ownerSide) {
            return 0;
        }
        if (check.cardType != CardTypeEnum.Ally) {
            return 0;
        }
        // During simulation the trap gives no reduction, so the self-damage and TriggerTrap calls
        // below happen only in real play.
        if (GameModel.isSimulating) {
            return 0;
        }
        this.parent.Damage(99);
        GameModel.TriggerTrap(this.parent);
        // The returned reduction is larger than the hit: 3 incoming damage gives 102, so the whole
        // hit is cancelled. While the trapTriggered flag checked at the top is set, later calls
        // return 0.
        return damage + 99;
    }
}
