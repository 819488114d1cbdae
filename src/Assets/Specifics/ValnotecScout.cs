/*
 * Lets its owner view the opposing hand while abilityActive is set and passive abilities are
 * usable. The flag is set at each turn start, cleared at each turn end, and on summon or a side
 * switch set according to whether the current side is this card's owner.
 */
using UnityEngine;

public class ValnotecScout : SpecificCard
{
    private bool abilityActive;

    public ValnotecScout() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Valnotec Scout";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override void OnSummoned(QuasaRelCard card)
    {
        if (card != parent)
        {
            return;
        }
        if (GameModel.CurSide() == card.ownerSide)
        {
            abilityActive = true;
        }
        else
        {
            abilityActive = false;
        }
    }

    public override void OnSwitchSides(int prevSide, int newSide)
    {
        // A side switch can only turn the flag on; it stays as it was when the current side is not
        // the owner.
        if (GameModel.CurSide() == parent.ownerSide)
        {
            abilityActive = true;
        }
    }

    public override bool CanViewEnemyHand(int checkSide)
    {
        if (GameModel.CheckCanUsePassiveAbilities(parent) && abilityActive && checkSide == parent.ownerSide)
        {
            return true;
        }
        return false;
    }

    public override void OnTurnStart()
    {
        abilityActive = true;
    }

    public override void OnTurnEnd()
    {
        abilityActive = false;
    }
}
