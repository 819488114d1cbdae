/// <summary>
/// A hero card with 999 health and cast cost 99 that stays out of play interactions. Each hook
/// gives the restrictive answer only when the queried card is its own parent, and the permissive
/// answer for any other card. For its parent it reports stealth and refuses targeting, damage,
/// attacking, being attacked and shadow energy generation.
/// </summary>
public class UntargetableHero : SpecificCard {
    public UntargetableHero() {
    }

    public override void Init() {
        parent.cardType = CardTypeEnum.Hero;
        parent.maxHealth = 999;
        parent.castCost = 99;
    }

    public override bool CheckHasStealth(QuasaRelCard check) {
        // Unlike the other hooks, this one returns false for other cards, so it grants stealth
        // only to its own parent.
        if (check != parent) {
            return false;
        }
        return true;
    }

    public override bool CanBeTargeted(QuasaRelCard check, QuasaRelCard targeter) {
        if (check != parent) {
            return true;
        }
        return false;
    }

    public override bool CanBeDamaged(QuasaRelCard check) {
        if (check != parent) {
            return true;
        }
        return false;
    }

    public override bool CanAttack(QuasaRelCard check) {
        if (check != parent) {
            return true;
        }
        return false;
    }

    public override bool CanBeAttacked(QuasaRelCard check) {
        if (check != parent) {
            return true;
        }
        return false;
    }

    public override bool CanBeAttackedBy(QuasaRelCard check, QuasaRelCard attacker) {
        if (check != parent) {
            return true;
        }
        return false;
    }

    public override bool CheckCanGenerateShadowEnergy(QuasaRelCard check) {
        if (check != parent) {
            return true;
        }
        return false;
    }
}
