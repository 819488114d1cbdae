/*
 * Hunter bow that lets this weapon attack through stealth on cards of the other side, and draws
 * its owner a card at turn end when exactly one ally is counted.
 */
using UnityEngine;
using System;

public class GrundlersDouble : SpecificCard
{

    public GrundlersDouble() : base()
    {

    }

    public override void Init()
    {
        parent.cardName = "Grundler's Double";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.attackType = AttackTypeEnum.Bow;
        parent.castCost = 6;
        parent.attack = 2;
        parent.durability = 5;
    }

    public override bool IgnoresStealth(QuasaRelCard target, QuasaRelCard attacker)
    {
        if (attacker != parent)
        {
            return false;
        }

        // Stealth on cards of the attacker's own side is still respected.
        if (target.ownerSide == attacker.ownerSide)
        {
            return false;
        }

        return true;
    }

    public override void OnTurnEnd()
    {
        // With zero allies, or two or more, there is no draw.
        if (GameModel.AlliesCount() == 1)
        {
            GameModel.Draw(parent.ownerSide);
        }
    }

}
