/*
 * Defines an ally whose paid ability returns an attachment to its original owner's hand.
 * GetAbilityTargets feeds both CanUseAbility and the AI pick. OnUseAbility acts on the single
 * chosen target in targets, which StartTargeting empties first.
 */
using UnityEngine;
using System.Collections.Generic;


public class MysticOfTheVale : SpecificCard
{
    public MysticOfTheVale()
    {
    }

    public override void Init()
    {
        parent.cardName = "Mystic of the Vale";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 6;
    }

    public override int AbilityCost()
    {
        return 2;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return ((GetAbilityTargets()).Count >= 1);
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        return GetTargets_AllAttachments(parent);
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }

    /// <summary>
    /// The limit is seven cards in the original owner's hand. With 6 cards the target may return,
    /// but with 7 it may not.
    /// </summary>
    public bool CheckHandSize(QuasaRelCard card)
    {
        int maxSize = 7;
        if (GameModel.HandCount(card.originalOwner) < maxSize)
        {
            return true;
        }
        return false;
    }

    public override void OnUseAbility()
    {
        // When the hand is full nothing happens, so the attachment stays where it is.
        if (CheckHandSize(targets[0])) targets[0].ReturnToHand();
    }

    /// <summary>
    /// Prefers the first attachment on the opposing side and otherwise falls back to the first one
    /// in the list.
    /// </summary>
    public override QuasaRelCard AI_PickBestTarget()
    {
        List<QuasaRelCard> cards = GetAbilityTargets();
        for (int i = 0; i < cards.Count; i++ )
        {
            if (cards[i].ownerSide != parent.ownerSide)
            {
                return cards[i];
            }
        }

        return cards[0];
    }

}
