/// <summary>
/// Shadow-energy weapon with a one-point, untargeted ability that lasts until the next turn start.
/// Using it sets abilityActive and calls UpdateAttack, which picks up the +1 that
/// GetAttackValueChange now reports for this weapon. While the flag is set, OnAttackDamage sets an
/// enemy ally on fire when the owner's hero damages it, unless the ally is immune to shadow
/// abilities. OnTurnStart clears the flag. The bonus then disappears at the next attack
/// recalculation.
/// </summary>
public class FlameforgedScepter : SpecificCard {
    bool abilityActive;
    public FlameforgedScepter():base(){
    }

    public override void Init(){
        parent.cardName = "Flameforged Scepter";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Wizard | UsableBy.Undead;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 4;
        parent.usesShadowEnergy = true;
        parent.attackType = AttackTypeEnum.Fire;
    }

    public override int AbilityCost(){
        return 1;
    }

    public override int NumberOfAbilityTargets(){
        return 0;
    }

    public override bool CanUseAbility(){
        return true;
    }

    public override void OnUseAbility(){
        abilityActive = true;
        parent.UpdateAttack();
    }

    public override void OnTurnStart(){
        abilityActive = false;
    }

    public override int GetAttackValueChange(QuasaRelCard card){
        if (card != parent){
            return 0;
        }
        if (abilityActive){
            return 1;
        }
        return 0;
    }

    public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target){
        if (!abilityActive){
            return;
        }

        if (GameModel.GetHero(parent) != attacker){
            return;
        }
        if (target.cardType != CardTypeEnum.Ally){
            return;
        }
        if (target.ownerSide == attacker.ownerSide){
            return;
        }
        if (!target.cardScript.IsImmuneToShadowAbilities()){
            target.SetOnFire(attacker);
        }
    }
}
