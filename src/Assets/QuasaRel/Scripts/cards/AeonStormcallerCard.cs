/*
 * Defines a 6-cost Human ally whose paid ability gives one other ally +1 attack and +1 health. The
 * ability flow runs through several steps. GetAbilityTargets builds the candidate list, and
 * CanUseAbility allows the ability only when that list is non-empty. StartTargeting resets the
 * picked targets. OnUseAbility then buffs whichever card was placed in targets[0]. For computer
 * play, AI_PickBestTarget scans the same candidate list instead of waiting for a pick.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ally			
/// Human			6		Epic
/// Ability: [3 Cost] Target ally gains +1 attack and +1 health.
/// 
/// Guard - Enemies cannot bypass to attack other player targets.
/// 
/// 3 attack, 8 health
/// </summary>
public class AeonStormcallerCard : SpecificCard {

	public AeonStormcallerCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Aeon Stormcaller";
        this.parent.rarity = RarityEnum.Epic;
        this.parent.usableBy = UsableBy.Human;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 6;

        this.parent.attack = 3;
        this.parent.maxHealth = 8;

        this.parent.keywords = KeywordAbilities.Protector;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public override int AbilityCost()
    {
        return 3;
    }

    /// <summary>
    /// Walks every ally from GameModel and skips two kinds: this card itself, so it cannot buff
    /// itself, and any ally that refuses to be targeted by it.
    /// </summary>
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetAlly(i);
            if (ally == this.parent)
            {
                continue;
            }
            if (!ally.CanBeTargetedBy(this.parent))
            {
                continue;
            }
            targets.Add(ally);
        }
        return targets;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count == 0)
        {
            return false;
        }
        return true;
    }

    public override void OnUseAbility()
    {
        // Only targets[0] is read because NumberOfAbilityTargets is 1. Both updates run after both
        // gains, so the recalculation sees the new base values.
        this.targets[0].GainBaseAttack(1);
        this.targets[0].GainHealth(1);
        this.targets[0].UpdateAttack();
        this.targets[0].UpdateHealth();
        this.DoEffect("sfx/PriestBuff", this.targets[0], 3.0f);
    }

    public override void StartTargeting()
    {
        // Clearing first keeps picks from an earlier use out of targets[0].
        this.targets.Clear();

        MoveCameraToPlayer();
    }

    /// <summary>
    /// Scores each candidate as castCost + attack, so castCost 4 with attack 2 (6) beats castCost 2
    /// with attack 3 (5). A later card must score strictly higher to win, so ties keep the earlier
    /// card. With no candidates the result is null.
    /// </summary>
    public override QuasaRelCard AI_PickBestTarget()
    {
        QuasaRelCard result = null;
        int bestValue = -99;
        for (int i = 0; i < GetAbilityTargets().Count; i++)
        {
            QuasaRelCard card = GetAbilityTargets()[i];
            int value = card.castCost + card.attack;
            if (value > bestValue)
            {
                bestValue = value;
                result = card;
            }
        }
        return result;
    }
}
