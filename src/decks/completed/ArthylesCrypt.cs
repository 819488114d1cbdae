/*
 * Defines a Shadow artifact that can be cast only when CanCastOnlyOneItem allows it, and then goes
 * into play among the items. Its ability costs 3. CanUseAbility scans the graveyard from the front
 * for any ally card. OnUseAbility scans from the back, so the ally with the highest index is the
 * one removed and added to the deck.
 */
using UnityEngine;
using UnityEngine.UI;

/* 
Set: Calamity
Cost: 2
Type: Artifact
Class: Shadow
Subclass: Orb
Rarity: Uncommon

Artifact: Action: Pay 3 Shadow Energy: Move the last ally card in the graveyard into this player's deck. */

public class ArthylesCrypt : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Arthyle's Crypt";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanUseAbility()
    {
        if (GameModel.GraveyardCount() == 0)
            return false;

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            QuasaRelCard check = GameModel.GetGraveyard(i);
            if (check.cardType == CardTypeEnum.Ally)
                return true;
        }
        return false;
    }

    public override void OnUseAbility()
    {
        // Walking down from GraveyardCount()-1 finds the last ally first. For example, with
        // graveyard [ally A, item, ally B] only B moves, and the return stops after that one card.
        for (int i = GameModel.GraveyardCount()-1; i >= 0; i--)
        {
            QuasaRelCard check = GameModel.GetGraveyard(i);
            if (check.cardType == CardTypeEnum.Ally)
            {
                GameModel.RemoveGraveyard(check, true);
                GameModel.AddDeck(check);
                return;
            }
        }
    }
}
