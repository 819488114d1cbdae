/*
 * An ally that gives its own hero one shadow energy for each ally it kills within a turn. OnDamage
 * records allies that take lethal damage from this card, and OnDestroyed pays out when a recorded
 * ally is destroyed. The list is emptied at both turn start and turn end, so a kill counts only
 * when it is recorded and destroyed in the same turn.
 */
using System.Collections.Generic;

public class CrystalTitanCard : SpecificCard
{
    /// <summary>
    /// Allies that took lethal damage with this card as the source; the list is only read through
    /// Contains in OnDestroyed.
    /// </summary>
    List<QuasaRelCard> alliesKilledByThisAlly = new List<QuasaRelCard>();

    public CrystalTitanCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Crystal Titan";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 5;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Sword;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if (damagedCard.cardType != CardTypeEnum.Ally)
        {
            return;
        }

        // Lethal means the damage is at least current health: 5 damage on an ally with 5 health is
        // recorded, but 5 damage on an ally with 6 health is not.
        if (di.damage < damagedCard.curHealth)
        {
            return;
        }

        if (di.source == null)
        {
            return;
        }

        if (di.source == parent)
        {
            alliesKilledByThisAlly.Add(damagedCard);
        }
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if (card.cardType != CardTypeEnum.Ally)
        {
            return;
        }

        if (alliesKilledByThisAlly.Contains(card))
        {
            // Adds exactly one energy for each recorded ally that is destroyed, writing the new
            // value through SetShadowEnergy.
            GameModel.GetHero(parent).SetShadowEnergy(GameModel.GetHero(parent).shadowEnergy + 1);
        }
    }

    public override void OnTurnStart()
    {
        alliesKilledByThisAlly.Clear();
    }

    public override void OnTurnEnd()
    {
        alliesKilledByThisAlly.Clear();
    }
}
