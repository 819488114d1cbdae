/*
 * A Fire ally that sets enemy allies on fire and shrugs off Fire damage to itself. OnDamage
 * watches every damage event and, for nonzero Fire damage to an ally on the other side, sets that
 * ally on fire with this card as the source. The damage's own source is not checked, so Fire from
 * any card qualifies.
 */
using UnityEngine;

public class FlamebornDefiler : SpecificCard
{
    public FlamebornDefiler()
    {
    }

    public override void Init()
    {
        parent.cardName = "Flameborn Defiler";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.castCost = 5;
        parent.attack = 4;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Fire;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if (di.damage == 0)
        {
            return;
        }

        if (di.damageType != AttackTypeEnum.Fire)
        {
            return;
        }

        if (damagedCard.cardType != CardTypeEnum.Ally)
        {
            return;
        }

        if (damagedCard.ownerSide == parent.ownerSide)
        {
            return;
        }
        
        damagedCard.SetOnFire(parent);
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        if (check != parent)
        {
            return 0;
        }

        if (damageType != AttackTypeEnum.Fire)
        {
            return 0;
        }
        
        // The reduction is larger than the damage: 5 Fire damage gives a reduction of 104.
        return damage + 99;
    }
}
