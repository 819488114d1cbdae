/*
 * An ally that is immune to shard damage while its passive abilities work. Its free ability
 * destroys one targetable artifact item with 99 damage, and Zantonite then gains 1 base attack and
 * 1 health.
 */
using System.Collections.Generic;

public class ZantoniteCard : SpecificCard
{
    public ZantoniteCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Zantonite";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override bool CanBeDamagedByShard()
    {
        // Suppressed passives make it damageable again.
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return true;
        }

        return false;
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> returnList = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            QuasaRelCard check = GameModel.GetItem(i);

            // Only artifacts this card may target are listed, and other item subtypes are skipped.
            if (check.CanBeTargetedBy(parent) &&
                check.cardSubType == CardSubTypeEnum.Artifact)
            {
                returnList.Add(check);
            }
        }

        return returnList;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnUseAbility()
    {
        // This card is passed as the damage source before it gains 1 base attack and 1 health.
        targets[0].Damage(99, 0.0f, parent);
        parent.GainBaseAttack(1);
        parent.GainHealth(1);
    }
}
