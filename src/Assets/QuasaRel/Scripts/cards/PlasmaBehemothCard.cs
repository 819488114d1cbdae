/*
 * Defines a 5-cost Shadow claw ally whose 3-cost ability deals 4 damage to one enemy.
 * GetAbilityTargets returns every enemy, CanUseAbility requires at least one, and OnUseAbility
 * hits the card in targets[0]. AI_PickBestTarget ranks the same candidates by what 4 damage would
 * do.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ally			
/// Shadow			5	Claw	Uncommon
/// Ability: [3 Cost] Deal 4 damage to an enemy target.
/// 
/// 3 attack, 5 health
/// </summary>
public class PlasmaBehemothCard : SpecificCard {

	public PlasmaBehemothCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Plasma Behemoth";
        this.parent.rarity = RarityEnum.Uncommon;
        this.parent.usableBy = UsableBy.Shadow;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 5;

        this.parent.attack = 3;
        this.parent.maxHealth = 5;
        this.parent.attackType = AttackTypeEnum.Claw;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count > 0)
        {
            return true;
        }
        return false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        return GetTargets_AllEnemies();
    }

    public override void OnUseAbility()
    {
        // The camera moves and the effect starts before the damage is applied, with the target
        // still in place.
        this.MoveCameraToEnemy();
        this.DoEffect("sfx/PlasmaBolt", this.targets[0], 4.0f);
        this.targets[0].Damage(4, 2.0f, this.parent);
    }

    public override QuasaRelCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetAbilityTargets(), 4);
    }
}
