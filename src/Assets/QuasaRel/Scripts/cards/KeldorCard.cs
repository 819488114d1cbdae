/*
 * Defines a 3-cost Undead ally whose 2-cost ability gives +2 attack until its next turn starts.
 * OnUseAbility sets usedAbility, GetAttackValueChange turns the flag into the bonus, and
 * OnTurnStart clears it. Each change is followed by UpdateAttack so the attack is recomputed.
 */
using UnityEngine;

/// <summary>
/// Ally			
/// Undead			3		Common
/// Ability: [2 Cost] Until the start of your next turn, Keldor has +2 attack.
/// 
/// 2 attack, 4 health
/// </summary>
public class KeldorCard : SpecificCard {
    bool usedAbility;

	public KeldorCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Keldor";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Shadow;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.cardSubType = CardSubTypeEnum.Undead;
        this.parent.castCost = 3;

        this.parent.attack = 2;
        this.parent.maxHealth = 4;
    }

    public override int AbilityCost()
    {
        return 2;
    }

    public override bool CanUseAbility()
    {
        // No targets or health condition apply, so the ability is usable whenever its cost can be
        // paid.
        return true;
    }

    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override void OnUseAbility()
    {
        this.usedAbility = true;
        this.parent.UpdateAttack();
    }

    /// <summary>
    /// Example: base attack 2 reads as 4 while usedAbility is set. Repeat uses leave it at 4
    /// because the flag does not count.
    /// </summary>
    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card != this.parent)
        {
            return 0;
        }

        if (this.usedAbility)
        {
            return 2;
        }

        return 0;
    }

    public override void OnTurnStart()
    {
        if (this.usedAbility)
        {
            this.usedAbility = false;
            this.parent.UpdateAttack();
        } 
    }
}
