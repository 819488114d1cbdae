/*
 * Defines an unusable common artifact item costing 2, with a durability of 1 that is used up, and
 * no behavior beyond these values.
 */
using UnityEngine;

public class LandsShadow7 : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Lands Shadow 7";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
        parent.durability = 1;
        parent.usesDurability = true;
    }
}
