/*
 * Defines a plain 1-cost Shadow claw ally with 1 attack and 2 health, all set in Init, with no
 * abilities or triggers.
 */
using UnityEngine;

/// <summary>
/// Ally			
/// Shadow			1	Claw	Common
/// 
/// 1 attack, 2 health
/// </summary>
public class FireSnakeCard : SpecificCard {

	public FireSnakeCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Fire Snake";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Shadow;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 1;

        this.parent.attack = 1;
        this.parent.maxHealth = 2;
        this.parent.attackType = AttackTypeEnum.Claw;
    }
}
