/*
 * Defines a 3-cost Shadow claw ally with 2 attack and 4 health that reduces every hit it takes by
 * 1 through GetDamageReduction.
 */
using UnityEngine;

/// <summary>
/// Ally			
/// Shadow			3	Claw	
/// Infernal Gargoyle takes 1 less damage from attacks (combat and spell).
/// 
/// 2 attack, 4 health
/// </summary>
public class InfernalGargoyleCard : SpecificCard {

	public InfernalGargoyleCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Infernal Gargoyle";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Shadow;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 3;

        this.parent.attack = 2;
        this.parent.maxHealth = 4;
		this.parent.attackType = AttackTypeEnum.Claw;
    }

    /// <summary>
    /// Returns 1 only when the card being checked is this one and passives are allowed.
    /// isCombatDamage and damageType are ignored, so a 3-damage hit from any source is reduced by
    /// 1.
    /// </summary>
    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(this.parent))
        {
            return 0;
        }

        if (check == this.parent)
        {
            return 1;
        }
        return 0;
    }
}
