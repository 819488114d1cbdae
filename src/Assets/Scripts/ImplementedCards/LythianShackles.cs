/*
 * A Warrior attachment that shackles one enemy ally for a limited time. Casting costs no resource
 * but needs a hero that is not effectively exhausted, and it leaves the hero fully exhausted.
 * While attached, the host can neither attack nor use abilities unless it is immune to enemy
 * attachments; other cards are unaffected.
 */
using System.Collections.Generic;
using UnityEngine;

public class LythianShackles : SpecificCard
{
    /// <summary>
    /// Counts calls to OnTurnStart; it starts at the field default of 0 and nothing here resets it.
    /// </summary>
    int counter;

    public LythianShackles()
    {
    }

    public override void Init()
    {
        parent.cardName = "Lythian Shackles";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 0;
    }

    public override bool CanCast()
    {
        if (GameModel.GetHero(parent.ownerSide).isEffectivelyExhausted())
        {
            return false;
        }

        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_EnemyAllies_ForAttachment();
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override void OnCast()
    {
        GameModel.GetHero(parent.ownerSide).SetFullyExhausted(true);
        // Both links are set: the host holds the card, and attachedTo points back at the host,
        // which CanAttack and CheckCanUseAbilities compare against.
        targets[0].AttachCard(parent);
        parent.attachedTo = targets[0];
    }

    public override bool CanAttack(QuasaRelCard card)
    {
        if (card != parent.attachedTo)
        {
            return true;
        }

        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
        {
            return true;
        }
        
        return false;
    }

    public override bool CheckCanUseAbilities(QuasaRelCard card)
    {
        if (card != parent.attachedTo)
        {
            return true;
        }

        if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
        {
            return true;
        }
        
        return false;
    }

    public override void OnTurnStart()
    {
        counter++;

        // Only the second call triggers, dealing 99 damage to the attachment itself.
        if (counter == 2)
        {
            parent.Damage(99);
        }
    }
}
