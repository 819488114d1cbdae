/*
 * Item weapon that adds 1 damage when it fights an ally, whether attacking or defending, and
 * raises the summoning cost of ally cards by 1.
 */
using UnityEngine;

public class CrescentOfDoom : SpecificCard
{

    public CrescentOfDoom() : base()
    {

    }

    public override void Init()
    {
        parent.cardName = "Crescent of Doom";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = (UsableBy)(UsableBy.Warrior | UsableBy.Rogue);
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 4;
    }

    public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg)
    {
        // This only applies when the weapon being checked is this card. The combat target is read
        // from the shared game data.
        if (check != parent)
        {
            return 0;
        }

        if (GameModel.gameData.target.cardType == CardTypeEnum.Ally)
        {
            return 1;
        }

        return 0;
    }

    public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg)
    {
        if (check != parent)
        {
            return 0;
        }

        if (GameModel.gameData.attacker.cardType == CardTypeEnum.Ally)
        {
            return 1;
        }

        return 0;
    }

    public override int GetSummoningCostIncrease(QuasaRelCard card)
    {
        // There is no side check, so any ally card passed in costs 1 more.
        if (card.cardType == CardTypeEnum.Ally)
        {
            return 1;
        }

        return 0;
    }

}
