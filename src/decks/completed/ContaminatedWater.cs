using UnityEngine;
using UnityEngine.UI;

/* 
Set: Calamity
Cost: 3
Type: Artifact
Class: Shadow
Subclass: Toxin
Rarity: Common

Toxin: Opposing allies have -1 health.

Artifact: Action: Pay 3 Shadow Energy: Destroy Contaminated Water. */

public class ContaminatedWater : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Contaminated Water";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
        parent.usableByAnyone = true;
        parent.usesShadowEnergy = true;
    }

    public override int GetHealthValueChange(QuasaRelCard card)
    {
        if (card.ownerSide == parent.ownerSide)
            return 0;
        if (card.cardType != CardTypeEnum.Ally)
            return 0;

        return -1;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    public override void OnUseAbility()
    {
        parent.Damage(99);
    }
}
