/*
 * Defines a Haste ally whose ability swaps a card from hand for a fresh draw. OnUseAbility moves
 * the chosen hand card into its original owner's deck, shuffles that deck, then draws for this
 * card's side.
 */
using UnityEngine;
using System.Collections.Generic;

public class FleetFootedMessenger : SpecificCard
{
    public FleetFootedMessenger()
    {
    }

    public override void Init()
    {
        parent.cardName = "Fleet-footed Messenger";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 1;
        parent.maxHealth = 5;
        // The OR keeps any keywords that are already set.
        parent.keywords |= KeywordAbilities.Haste;
    }

    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0);
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        MoveToCastPosition();
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> cards = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.HandCount(); i++)
        {
            cards.Add(GameModel.GetHand(i));
        }

        return cards;
    }

    public override void OnUseAbility()
    {
        GameModel.RemoveHand(targets[0]);
        // Ownership is reset so the card returns to the deck of the player who originally owned
        // it.
        targets[0].ownerSide = targets[0].originalOwner;
        GameModel.AddDeck(targets[0]);
        // The shuffle seed is the sum of both deck sizes, both heroes' health and the available
        // mana, for example 20+18+25+30+3 = 96.
        int random = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth + GameModel.availableMana;
        GameModel.ShuffleDeck(targets[0].originalOwner, random);

        GameModel.Draw(parent.ownerSide);
    }
}
