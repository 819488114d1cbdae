/*
 * Defines a Rogue attachment for a friendly ally that gives its host +2 attack and ambush, and
 * hits itself for 99 damage when OnTurnStart runs. When it is cast while parent.summonedAlready is
 * false, its owner also draws a card.
 */
using System.Collections.Generic;
using UnityEngine;

public class Backstab : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Backstab";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override void StartTargeting()
    {
        MoveToCastPosition();
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override void OnCast()
    {
        if(!parent.summonedAlready)
        {
            GameModel.Draw(parent.ownerSide);
        }
        targets[0].AttachCard(parent);
        // Recomputes the host's attack now that GetAttackValueChange reports +2 for it.
        targets[0].UpdateAttack();
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if(card != parent.attachedTo)
        {
            return 0;
        }
        return 2;
    }

    public override bool CheckHasAmbush(QuasaRelCard attacker)
    {
        // Ambush is granted only to the host.
        if(attacker != parent.attachedTo)
        {
            return false;
        }
        return true;
    }
    
    public override void OnTurnStart()
    {
        // No source is passed; the 99 damage is aimed at the attachment itself.
        parent.Damage(99, 0f, null);
    }
}
