/*
 * An ally whose summon lets its owner discard any one card from their hand and then draw two. The
 * summon step offers a target only while the hand is not empty and passives are usable; casting
 * the ally itself is never blocked.
 */
using System.Collections.Generic;
using UnityEngine;

public class FalsebloodCultist : SpecificCard
{
    public FalsebloodCultist()
    {
    }

    public override void Init()
    {
        parent.cardName = "Falseblood Cultist";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 3;
    }

    public bool OnSummonAbilityActive()
    {
        bool check = true;
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == check;
    }

    public override int NumberOfTargets()
    {
        return (OnSummonAbilityActive()) ? 1 : 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();

        // Every card in hand is a candidate, with no filter on type.
        for (int i = 0; i < GameModel.HandCount(); i++)
        {
            var ally = GameModel.GetHand(i);
            list.Add(ally);
        }

        return list;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override bool CanCast()
    {
        return true;
    }

    public override void OnCast()
    {
        // The ally is placed before the discard and draws; with no target chosen, only the ally
        // enters play.
        GameModel.AddAlly(parent);
        if (targets.Count > 0)
        {
            GameModel.RemoveHand(targets[0]);
            GameModel.AddGraveyard(targets[0]);
            // Discard order: out of the hand, into the graveyard, then the discard event, before
            // both draws.
            GameModel.OnDiscardFromHand(parent.ownerSide, targets[0]);
            GameModel.Draw(parent.ownerSide);
            GameModel.Draw(parent.ownerSide);
        }
        
        targets.Clear();
    }
}
