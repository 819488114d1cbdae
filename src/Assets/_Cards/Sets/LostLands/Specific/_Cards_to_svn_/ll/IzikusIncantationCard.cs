/*
 * Init fills in the parent card's name, rarity, class, type, subtype and cost; no play hooks are
 * overridden, so base-class behaviour applies.
 */
using UnityEngine;

/// <summary>
/// IzikusIncantationCard - Izikus Incantation
/// (4) Unusable Ability
/// </summary>
public class IzikusIncantationCard : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Izikus Incantation";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 4;
    }
}
