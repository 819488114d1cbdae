/*
 * When this card is discarded from anywhere, it deals 3 Fire damage to the ally with the lowest
 * current health on the side opposite the discarding side, crediting the damage to this card's
 * hero.
 */
using UnityEngine;

public class BrimstoneDevourer : SpecificCard
{
    public BrimstoneDevourer()
    {
    }

    public override void Init()
    {
        parent.cardName = "Brimstone Devourer";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Fire;
    }

    public override void AfterDiscardedFromAnywhere(int discardedSide)
    {
        QuasaRelCard quasaRelCard = null;
        int num = 999;
        // 1 - discardedSide picks the other side, so a discard from side 0 scans side 1; ties keep
        // the first ally found, and an empty side leaves quasaRelCard null so nothing is damaged.
        for (int i = 1 - discardedSide, j = 0; j < GameModel.AlliesCount(i); j++)
        {
            QuasaRelCard ally = GameModel.GetAlly(i, j);
            if (ally.curHealth < num)
            {
                quasaRelCard = ally;
                num = ally.curHealth;
            }
        }

        if (quasaRelCard != null)
        {
            quasaRelCard.Damage(3, 0f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Fire);
        }
    }
}
