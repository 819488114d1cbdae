/*
 * A Claw ally that grows when it is hurt and strips passives from the allies it damages. OnDamage
 * adds each ally this card damages to alliesThatLosePassives, and the CheckCanUsePassiveAbilities
 * override returns false for listed allies. The list is emptied at each turn start, and a card
 * leaves it when that card is reset.
 */
using System.Collections.Generic;

public class GrimjawHydra : SpecificCard
{
    /// <summary>
    /// Allies that cannot use passive abilities until the next turn start or until they are reset.
    /// </summary>
    List<QuasaRelCard> alliesThatLosePassives = new List<QuasaRelCard>();

    public GrimjawHydra()
    {
    }

    public override void Init()
    {
        parent.cardName = "Grimjaw Hydra";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.attackType = AttackTypeEnum.Claw;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 6;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if (di.damageType == AttackTypeEnum.HealthReduction)
        {
            return;
        }

        // Any damage event except HealthReduction counts, whatever its amount; each qualifying hit
        // on this card applies GainBaseAttack(2) and then UpdateAttack.
        if (damagedCard == parent)
        {
            parent.GainBaseAttack(2);
            parent.UpdateAttack();
        }
        else if (damagedCard.cardType == CardTypeEnum.Ally && di.source == parent)
        {
            alliesThatLosePassives.Add(damagedCard);
        }
    }
    
    public override bool CheckCanUsePassiveAbilities(QuasaRelCard check)
    {
        // Non-ally cards are never blocked by this card.
        if (check.cardType != CardTypeEnum.Ally)
        {
            return true;
        }

        if (!alliesThatLosePassives.Contains(check))
        {
            return true;
        }

        return false;
    }

    public override void OnTurnStart()
    {
        alliesThatLosePassives.Clear();
    }
    
    public override void OnCardReset(QuasaRelCard card)
    {
        if (alliesThatLosePassives.Contains(card))
        {
            alliesThatLosePassives.Remove(card);
        }
    }
}
