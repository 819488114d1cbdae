/*
 * Hero card whose ability gives one friendly ally +1 base attack and 3 health, with a visual
 * effect, unless that ally is immune to shadow abilities. The AI scores the ability by the ally
 * that AI_PickBestTarget chooses. That ally is the lowest-health friendly ally that passes its
 * card filter.
 */
using UnityEngine;
using System.Collections.Generic;


public class ElementalisCard : SpecificCard
{
    //-----------------------------------------------------------------	
    public ElementalisCard()
    {
    }
    //-----------------------------------------------------------------	
    public override void Init()
    {
        parent.cardName = "Elementalis";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Barovia | UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;

        parent.maxHealth = 28;
    }
    //-----------------------------------------------------------------	
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    //-----------------------------------------------------------------	
    public override int AbilityCost()
    {
        return 3;
    }
    //-----------------------------------------------------------------	
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        return GetTargets_FriendlyAllies();
    }
    //-----------------------------------------------------------------	
    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToPlayer();
    }
    //-----------------------------------------------------------------	
    public override void OnUseAbility()
    {
        // An immune target ends the ability here, so no hand refresh, input block or buff happens.
        if (targets[0].cardScript.IsImmuneToShadowAbilities())
            return;
        UpdateHand();
		
        // Input stays blocked for 4 seconds while the 3-second buff effect plays.
        BlockInput(4.0f);
        targets[0].GainBaseAttack(1);
        targets[0].GainHealth(3);
        DoEffect("sfx/PriestBuff",targets[0],3f);
    }
    //-----------------------------------------------------------------	
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }
    //-----------------------------------------------------------------	
    public override float AI_ActionScore()
    {
        QuasaRelCard target = AI_PickBestTarget();
        // Worth using only when the target is missing at least 3 health, the amount this ability
        // grants. For example, max 10 and current 6 scores 100, while current 8 scores -100.
        if (target.maxHealth - target.curHealth >= 3)
            return 100;
        return -100;
    }
    //-----------------------------------------------------------------	
    public override QuasaRelCard AI_PickBestTarget()
    {
        List<QuasaRelCard> targets = GetAbilityTargets();
        QuasaRelCard best = targets[0];	//Default
        // 99 serves as an upper bound above the health values compared here. Because the test is
        // <=, ties go to the later ally: healths 7, 4, 4 pick the third. If every ally is the
        // excluded card, the first ally stays the default.
        int lowest = 99;
        for (int i = 0; i < targets.Count;i++)
        {
            if (targets[i].curHealth <= lowest)
            {
                if (targets[i].cardNumber != 41 || targets[i].cardSet != CardSet.Promo)	//Matok has insta kill counter
                {
                    best = targets[i];
                    lowest = targets[i].curHealth;
                }
            }
        }
        return best;
    }
}
