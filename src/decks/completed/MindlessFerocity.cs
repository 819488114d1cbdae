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

Specialization/Sway: Target friendly ally. Attach Mindless Ferocity to that ally. The attached ally gains +2 attack and cannot use abilities. If there are no valid targets for this effect, Mindless Ferocity cannot be cast. */
public class MindlessFerocity : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Mindless Ferocity";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

	public override bool CheckCanUseAbilities(QuasaRelCard check)
    {
        if (check == parent.attachedTo)
            return false;
        else
            return true;
    }
    public override int NumberOfTargets()
    {
        return 1;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }
    
    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card != parent.attachedTo)
            return 0;

        return 2;
    }

    public override void OnCast()
    {
        targets[0].AttachCard(parent);
        parent.attachedTo.UpdateAttack();
    }
}
