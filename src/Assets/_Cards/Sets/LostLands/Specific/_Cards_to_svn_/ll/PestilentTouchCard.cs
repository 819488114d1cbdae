/*
 * Init gives the parent card its name, rarity, Attachment subtype and cost of 2; no play hooks are
 * overridden, so base-class behaviour applies.
 */
using UnityEngine;

/// <summary>
/// PestilentTouchCard - Pestilent Touch
/// (2) Unusable Ability - Attachment
/// </summary>
public class PestilentTouchCard : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Pestilent Touch";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }
}
