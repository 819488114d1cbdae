/*
 * Init sets only the parent card's identity fields and cost; no other hooks are overridden, so
 * this card relies on base-class behaviour.
 */
using UnityEngine;

/// <summary>
/// LostLands052Card
/// (1) Unusable Ability
/// Lost Lands 052
/// </summary>
public class LostLands052Card : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Lost Lands 052";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 1;
    }
}
