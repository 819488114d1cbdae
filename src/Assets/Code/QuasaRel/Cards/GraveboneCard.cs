/*
 * Hero card whose ability brings one ally back from the graveyard onto the board without running
 * its summon. GetAbilityTargets lists castable allies in the graveyard. OnUseAbility closes the
 * graveyard list, flags the chosen card as already summoned, removes it from the graveyard and
 * adds it as an ally. The AI picks the highest-cost candidate and only acts when that cost is at
 * least 3.
 */
using UnityEngine;
using System.Collections.Generic;

public class GraveboneCard : SpecificCard
{
    //-----------------------------------------------------------------	
    public GraveboneCard()
    {
    }
    //-----------------------------------------------------------------	
    public override void Init()
    {
        parent.cardName = "Gravebone";
        parent.rarity = RarityEnum.Hero;
        parent.usableBy = UsableBy.Barovia | UsableBy.Madame;
        parent.cardType = CardTypeEnum.Hero;
        parent.usesShadowEnergy = true;

        parent.maxHealth = 26;
    }
    //-----------------------------------------------------------------	
    public override int AbilityCost()
    {
        return 4;
    }
    //-----------------------------------------------------------------	
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    //-----------------------------------------------------------------	
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.GraveyardCount();i++)
        {
            QuasaRelCard card = GameModel.GetGraveyard(i);
            // Only ally cards that pass CanCast qualify; other card types in the graveyard are
            // skipped.
            if (card.cardType == CardTypeEnum.Ally && card.CanCast())
                targets.Add(card);
        }
        return targets;
    }
    //-----------------------------------------------------------------	
    public override void StartTargeting()
    {
        ClearTargets();
    }
    //-----------------------------------------------------------------	
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
	}
	//-----------------------------------------------------------------	
    public override void OnUseAbility()
    {
        GraveyardListDisplay.CloseGraveyard();
        // The flag is set before the card leaves the graveyard, so it is already in place when
        // AddAllyWithoutSummoning runs.
        targets[0].summonedAlready = true;
        GameModel.RemoveGraveyard(targets[0],true);	//No portal, order matters
        GameModel.AddAllyWithoutSummoning(targets[0]);
    }
    //-----------------------------------------------------------------	
    public override QuasaRelCard AI_PickBestTarget()
    {
        int cost = 0;
        QuasaRelCard target = null;
        List<QuasaRelCard> targets = GetAbilityTargets();
        for (int i = 0; i < targets.Count;i++)
        {
            // Starting cost at 0 with >= means any candidate can win, and ties go to the later
            // one: costs 2, 5, 5 pick the third card. An empty list returns null.
            if (targets[i].castCost >= cost)
            {
                cost = targets[i].castCost;
                target = targets[i];
            }
        }
        return target;
    }
    //-----------------------------------------------------------------	
    public override float AI_ActionScore()
    {
        // Checking CanUseAbility first guarantees the picked target is not null before castCost is
        // read.
        if (!CanUseAbility())
            return -100;
        QuasaRelCard target = AI_PickBestTarget();
        if (target.castCost >= 3)
            return 200;
        return -100;
    }
}
