/*
 * Defines a 4-cost Shadow claw ally whose 1-cost ability trades 3 health for +3 attack until its
 * next turn starts. The usedAbility flag is the state shared between the methods. OnUseAbility
 * sets it, GetAttackValueChange reads it to add the bonus, and OnTurnStart clears it and gives the
 * health back.
 */
using UnityEngine;

/// <summary>
/// Ally			
/// Shadow			4		Uncommon
/// Ability: [1 Cost] Until the start of your next turn, Chimera loses 3 health and has +3 attack.
/// </summary>
public class ChimeraCard : SpecificCard {
    /// <summary>
    /// True from ability use until the next OnTurnStart. Because it is a bool, using the ability
    /// twice gives the attack bonus only once.
    /// </summary>
    bool usedAbility;

	public ChimeraCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Chimera";
        this.parent.rarity = RarityEnum.Uncommon;
        this.parent.usableBy = UsableBy.Shadow;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.castCost = 4;

        this.parent.attack = 2;
        this.parent.maxHealth = 5;
        this.parent.attackType = AttackTypeEnum.Claw;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        // Requiring more than 3 health means the 3-point cost always leaves at least 1 health.
        if (this.parent.curHealth > 3)
        {
            return true;
        }
        return false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card != this.parent)
        {
            return 0;
        }

        if (this.usedAbility)
        {
            return 3;
        }

        return 0;
    }

    public override void OnUseAbility()
    {
        this.parent.SetHealth(this.parent.curHealth - 3);
        this.usedAbility = true;
        parent.UpdateAttack();
    }

    public override void OnTurnStart()
    {
        if (this.usedAbility)
        {
            // Example: maxHealth 5 and curHealth 5 fall to 2 on use. A hit of 1 then leaves 1,
            // which returns to 4 here. Undamaged, 2 + 3 = 5 and the clamp keeps it at 5.
            this.parent.SetHealth(this.parent.curHealth + 3);
            if (this.parent.curHealth > this.parent.maxHealth)
            {
                this.parent.SetHealth(this.parent.maxHealth);
            }
            this.usedAbility = false;
            parent.UpdateAttack();
        }
    }
}
