/*
 * Defines a plain 2-cost Shadow ally with 1 attack and 4 health, which Init sets on the parent
 * card, with no abilities or triggers.
 */
using UnityEngine;

/// <summary>
/// Ally			
/// Shadow			2		Common
/// 
/// 1 attack, 4 health
/// </summary>
public class BrutalisCard : SpecificCard {

	public BrutalisCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Brutalis";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Shadow;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 2;

        this.parent.attack = 1;
        this.parent.maxHealth = 4;
    }
}
