/*
 * An Epic Fire ally that has steadfast itself and, while its passives work, changes how Fire
 * damage lands depending on the side hit. In GetDamageReduction, Fire damage to this card is
 * reduced by more than its amount, enemy allies get a reduction of -1, and any other card gets 0.
 */
using UnityEngine;

public class InfernusTyrant : SpecificCard
{
    public InfernusTyrant()
    {
    }

    public override void Init()
    {
        parent.cardName = "Infernus, Tyrant of the Damned";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 6;
        parent.attack = 6;
        parent.maxHealth = 6;
        parent.attackType = AttackTypeEnum.Fire;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public override bool CheckHasSteadfast(QuasaRelCard check)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return false;
        }
        
        if (check != parent)
        {
            return false;
        }

        return true;
    }
    
    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        if (damageType != AttackTypeEnum.Fire)
        {
            return 0;
        }
        
        // The enemy check comes before the self case, and this card is on its own side, so the two
        // never overlap. Example: 3 Fire damage to this card gives a reduction of 102.
        if (check.ownerSide != parent.ownerSide && check.cardType == CardTypeEnum.Ally)
        {
            return -1;
        }
        
        if (check == parent)
        {
            return damage + 99;
        }

        return 0;
    }
}
