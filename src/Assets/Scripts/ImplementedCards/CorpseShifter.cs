/*
 * An ally with a free ability that has two picks: first an Undead ally in the owner's hand, then
 * an enemy. Using it discards the chosen hand card and, if a second target was picked, deals 3
 * damage to that enemy. The contents of targets decide which candidates are offered, so
 * StartTargeting clears the list before the first pick.
 */
using System.Collections.Generic;

public class CorpseShifter : SpecificCard
{
    public CorpseShifter()
    {
    }

    public override void Init()
    {
        parent.cardName = "Corpse Shifter";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 6;
    }

    List<QuasaRelCard> GetUndeadAlliesInHandTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.HandCount(); i++)
        {
            var card = GameModel.GetHand(i);
            if (card.cardType == CardTypeEnum.Ally &&
                card.cardSubType == CardSubTypeEnum.Undead)
            {
                list.Add(card);
            }
        }

        return list;
    }   
    
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        // With no target chosen yet, the Undead allies in hand are offered; once the hand card is
        // in targets, the camera turns to the enemy and all enemies are offered.
        if (targets.Count == 0)
        {
            return GetUndeadAlliesInHandTargets();
        }
        
        MoveCameraToEnemy();
        return GetTargets_AllEnemies();
    }

    public override bool CanUseAbility()
    {
        return GetUndeadAlliesInHandTargets().Count > 0;
    }

    public override void OnUseAbility()
    {
        // The discard runs in a fixed order: out of the hand, into the graveyard, then the discard
        // event for the owner's side.
        GameModel.RemoveHand(targets[0]);
        GameModel.AddGraveyard(targets[0]);
        GameModel.OnDiscardFromHand(parent.ownerSide, targets[0]);
        if (targets.Count == 2)
        {
            targets[1].Damage(3, 0.5f, parent);
        }

        // Clearing targets here resets GetAbilityTargets to the hand step for the next use.
        targets.Clear();
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override int NumberOfAbilityTargets()
    {
        return 2;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToPlayer();
    }
}
