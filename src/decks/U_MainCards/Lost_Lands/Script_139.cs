/*
 * Defines an unusable common ability costing 1, with no subtype and no behavior beyond these
 * values.
 */
using UnityEngine;

public class LostLands139 : SpecificCard
{

    public override void Init()
    {
        parent.cardName = "Lost Lands 139";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 1;
    }
}
