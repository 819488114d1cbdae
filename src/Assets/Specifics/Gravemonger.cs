/*
 * Summons an ally that may remove one targetable graveyard card from the game for +2 attack and +2
 * health, but only when more than five such cards exist. OnSummonAbilityActive gates
 * NumberOfTargets, GetTargets supplies the graveyard list and OnCast applies the result.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gravemonger : SpecificCard
{
    public Gravemonger() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Gravemonger";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.castCost = 4;
        parent.attack = 4;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Ice;
    }
    public override bool CanCast()
    {
        return true;
    }

    public bool OnSummonAbilityActive()
    {
        // Six targetable graveyard cards give 6 > 5, so one target is asked for; with five the
        // ally is summoned without targeting.
        return GameModel.CheckCanUsePassiveAbilities(parent) && GetTargets().Count > 5;
    }

    public override int NumberOfTargets()
    {
        return OnSummonAbilityActive() ? 1 : 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.GraveyardCount(); i ++)
        {
            QuasaRelCard card = GameModel.GetGraveyard(i);
            if (card.CanBeTargetedBy(parent))
            {
                list.Add(card);
            }
        }
        return list;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToAll();
    }

    public override void OnCast()
    {
        // With no target chosen it is summoned with base stats; with one, that card leaves the
        // graveyard and the game before the buffs and before the ally is added.
        if (targets.Count > 0)
        {
            GraveyardListDisplay.CloseGraveyard();
            GameModel.RemoveGraveyard(targets[0]);
            GameModel.RemoveFromTheGame(targets[0]);
            parent.GainBaseAttack(2);
            parent.GainHealth(2);
        }
        GameModel.AddAlly(parent);
        targets.Clear();
    }
}
