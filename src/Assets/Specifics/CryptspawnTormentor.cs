/*
 * Returns this ally from the graveyard to its original owner's hand, unless the first lethal hit
 * on it was combat damage. OnDamage records how the lethal hit came, OnDestroyed decides the
 * return and sets returnToHand, and OnEnterGraveyard reads that flag and does the move, so the
 * return only happens when OnDestroyed ran before the card entered the graveyard.
 */
using UnityEngine;

public class CryptspawnTormentor : SpecificCard
{
    private bool returnToHand; // whether to return it to hand when it enters the graveyard
    private bool lethalDamageHasBeenDealt; // to determine whether lethal damage has been dealt that the ability is refreshed
    private bool lethalDamageWasNotAbility; // natural lethal combat damage
    
    public CryptspawnTormentor() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Cryptspawn Tormentor";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Ice;
        returnToHand = false;
    }

    public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di)
    {
        if (damagedCard != parent)
        {
            return;
        }

        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }
        
        // Damage below current health is not lethal and is ignored; equal damage counts, so 4
        // damage against 4 health goes on.
        if (di.damage < parent.curHealth)
        {
            return;
        }

        // Only the first lethal hit is classified, so a lethal combat hit that follows a lethal
        // non-combat one leaves the flag false.
        if (di != null && di.isCombatDamage && !lethalDamageHasBeenDealt)
        {
            lethalDamageWasNotAbility = true;
        }

        lethalDamageHasBeenDealt = true;
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card != parent)
        {
            return;
        }

        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if (lethalDamageWasNotAbility)
        {
            return;
        }

        // Counts Undead cards in the graveyard of the side that controls it now; with two Undead
        // and one other card cnt is 2 and it goes on, with one Undead it stops.
        int cnt = 0;
        for (int i = 0; i < GameModel.GraveyardCount(parent.ownerSide); i ++)
        {
            QuasaRelCard gycard = GameModel.GetGraveyard(parent.ownerSide, i);
            if (gycard.cardSubType == CardSubTypeEnum.Undead)
            {
                cnt ++;
            }
        }

        if (cnt < 2)
        {
            return;
        }

        // Hand size is checked for the original owner; at 7 or more cards nothing is flagged.
        int owner = parent.originalOwner;
        if (GameModel.HandCount(owner) < 7)
        {
            if (!GameModel.CheckCanReturnToHandFromGraveyard(parent))
            {
                return;
            }
            returnToHand = true;
        }
    }

    public override void OnEnterGraveyard(QuasaRelCard check)
    {
        if (check != parent)
        {
            return;
        }
        
        if (!returnToHand)
        {
            return;
        }

        // A card controlled by the opponent gets its original owner back before it leaves the
        // graveyard and is moved without a second hand check; otherwise the hand is checked again
        // and a full hand clears the flag.
        if (GameModel.GraveyardContains(check))
        {
            if (parent.ownerSide != parent.originalOwner)
            {
                parent.ownerSide = parent.originalOwner;
                GameModel.RemoveGraveyard(parent);
                GameModel.AddHand(parent);
                parent.ResetCard();
            }
            else if (GameModel.HandCount(parent.ownerSide) < 7)
            {   
                GameModel.RemoveGraveyard(parent);
                GameModel.AddHand(parent);
                parent.ResetCard();
            }
            else
            {
                returnToHand = false;
            }
        }
    }
}
