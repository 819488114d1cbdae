/*
 * Homunculus ally with two passives, both switched off when CheckCanUsePassiveAbilities fails for
 * it. The first gives +1 attack to every other homunculus ally on its owner's side, so two of
 * these give each other +1. The second cancels all electric damage dealt to this card itself.
 */
using SharpUnit;

public class EntangledWisp : SpecificCard {
    public EntangledWisp():base(){
    }

    public override void Init(){
        parent.cardName = "Entangled Wisp";
        parent.rarity = RarityEnum.Rare;
        
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.attackType = AttackTypeEnum.Electric;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
    }

    public override int GetAttackValueChange(QuasaRelCard card){
        if (!GameModel.CheckCanUsePassiveAbilities(parent)){
            return 0;
        }
        if (card.ownerSide != parent.ownerSide){
            return 0;
        }
        if (card == parent){
            return 0;
        }
        // Both conditions are needed: a homunculus that is not an ally gets no bonus.
        if (card.cardType != CardTypeEnum.Ally || card.cardSubType != CardSubTypeEnum.Homunculus){
            return 0;
        }
        return 1;
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, 
        bool isCombatDamage, AttackTypeEnum damageType){
        if (!GameModel.CheckCanUsePassiveAbilities(parent)){
            return 0;
        }
        if (check != parent){
            return 0;
        }
        if (damageType != AttackTypeEnum.Electric){
            return 0;
        }
        // The reduction always exceeds the incoming damage: a 5-point electric hit yields a
        // reduction of 104, so no electric damage remains whatever its size.
        return damage + 99;
    }
}
