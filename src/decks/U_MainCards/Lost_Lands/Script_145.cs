/*
 * Makes a Neutral artifact item that uses shadow energy and can turn into a 3/3 Aldmor ally. Its
 * ability costs 1, takes no target, and is usable only while the card is an item. Using it removes
 * the card from the items and adds it as a summoned ally. If it is destroyed while an ally and
 * passive abilities are allowed, it reverts to an artifact when it enters the graveyard. It then
 * returns to the items if CanCast allows.
 */
using UnityEngine;

public class ClockworkSoldier : SpecificCard
{
    private bool returnToPlay;
    private static QuasaRelCard cardToReturnToPlay = null;

    public override void Init()
    {
        parent.cardName = "Clockwork Soldier";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 4;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        // Only its own destruction while in ally form counts; as an item it does not set
        // returnToPlay.
        if (card != parent || card.cardType != CardTypeEnum.Ally)
        {
            return;
        }
        // A blocked passive, such as an enemy Groundshift in play, stops the return.
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }
        returnToPlay = true;
    }

    public override void OnEnterGraveyard(QuasaRelCard check)
    {
        if (check != parent)
        {
            return;
        }
        if (returnToPlay)
        {
            if (GameModel.GraveyardContains(check))
            {
                check.RemoveAttachCards(-1);
                // Type is restored to item before CanCast, because CanCast checks whether another
                // item can be played.
                check.cardType = CardTypeEnum.Item;
                check.cardSubType = CardSubTypeEnum.Artifact;
                // If CanCast is false, the card stays in the graveyard.
                if (check.CanCast())
                {
                    GameModel.RemoveGraveyard(check, true);
                    GameModel.AddItem(check);
                    check.summonedAlready = true;
                    check.revived = true;
                    returnToPlay = false;
                }
            }
            else
            {
                returnToPlay = false;
            }
        }
    }

    public override void OnRevived()
    {
        parent.MakeReadied();
    }

    public override bool CanUseAbility()
    {
        // The ability works only in item form, so the transformation cannot be repeated while it
        // is an ally.
        return parent.cardType == CardTypeEnum.Item;
    }

    public override void OnUseAbility()
    {
        // Reset to its current side first, then taken out of the items before its type changes to
        // ally.
        parent.ResetCard(false, parent.ownerSide);
        GameModel.RemoveItem(parent);
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.cardScript.parent = parent;
        parent.baseAttack = 3;
        parent.originalAttack = 3;
        parent.attack = 3;
        parent.originalHealth = 3;
        parent.baseHealth = 3;
        parent.maxHealth = 3;
        parent.curHealth = 3;
        parent.cardSubType = CardSubTypeEnum.Aldmor;
        parent.summonedAlready = true;
        // Added as an ally already summoned, then attack and health are recomputed from the 3/3
        // base.
        GameModel.AddAlly(parent);
        parent.UpdateAttack();
        parent.UpdateHealth();
    }
}
