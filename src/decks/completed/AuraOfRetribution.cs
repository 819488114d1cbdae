using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/* 
Set: Calamity
Cost: 2
Type: Specialization
Class: Rogue
Subclass: Sway
Rarity: Common

Specialization/Sway: Target friendly ally: Attach Aura of Retribution to this ally at the end of resolution. Whenever the attached ally exits combat with an opposing ally, the attached ally deals two damage to that ally at the end of exiting combat. If there are no valid targets for this effect, Aura of Retribution cannot be cast. */

public class AuraOfRetribution : SpecificCard
{
    /// <summary>
    /// Attaches to one friendly ally. The target list decides whether it can be cast, and combat
    /// exits involving that ally then deal two extra damage to the opposing ally.
    /// </summary>
    public override void Init()
    {
        parent.cardName = "Aura of Retribution";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }
    
    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }
    
    public override void OnCast()
    {
        targets[0].AttachCard(parent);
    }
    
    /// <summary>
    /// Runs for every combat exit. The checks keep only combats where the attached ally is one of
    /// the two cards, the other card is on the opposing side, and both are allies, so heroes never
    /// take the extra damage.
    /// </summary>
    public override void OnExitCombat(QuasaRelCard attacker, QuasaRelCard target)
    {
        if (attacker != parent.attachedTo && target != parent.attachedTo)
            return;
        if (attacker.ownerSide == target.ownerSide)
            return;
        if (attacker.cardType != CardTypeEnum.Ally || target.cardType != CardTypeEnum.Ally)
            return;
        // A card already in the graveyard after combat is skipped. The attached ally, not this
        // card, is passed as the damage source.
        if (attacker == parent.attachedTo && !GameModel.GraveyardContains(target))
            target.Damage(2, 0, parent.attachedTo, false, false);
        else if (target == parent.attachedTo && !GameModel.GraveyardContains(attacker))
            attacker.Damage(2, 0, parent.attachedTo, false, false);
    }
}
