using UnityEngine;

/// <summary>
/// Ally			
/// Undead			3		Common
/// When Deathbone would be destroyed, it deals 2 damage to the attacker. If it was not destroyed by an ally, it deals damage to the enemy hero.
/// 
/// 2 attack, 2 health
/// </summary>
public class DeathboneCard : SpecificCard {
    DamageInfo lastLethalDamage;

	public DeathboneCard() {
	}

    public override void Init()
    {
        this.parent.cardName = "Deathbone";
        this.parent.rarity = RarityEnum.Common;
        this.parent.usableBy = UsableBy.Shadow;
        this.parent.cardType = CardTypeEnum.Ally;
        this.parent.cardSubType = CardSubTypeEnum.Undead;
        this.parent.castCost = 3;

        this.parent.maxHealth = 2;
        this.parent.attack = 2;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(this.parent))
        {
            return;
        }       

        if (damagedCard != this.parent)
        {
            return;
        }

        if (di.damage < this.parent.curHealth)
        {
            return;
        }

        if (di.source == null)
        {
            return;
        }

        this.lastLethalDamage = di;
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card != this.parent)
        {
            return;
        }

        if (!GameModel.CheckCanUsePassiveAbilities(this.parent))
        {
            return;
        }

        if (lastLethalDamage != null)
        {
            this.lastLethalDamage.source.Damage(2, 2.0f, this.parent);
        }
        else
        {
            GameModel.GetHero(GameModel.CurSide()).Damage(2, 2.0f, this.parent);
        }       
    }
}
