/*
 * Makes a Neutral artifact item that uses shadow energy and gives its own side's Aldmor allies +1
 * health. Its ability costs 0 and takes one Aldmor ally from the graveyard. It moves that card
 * into the deck and reshuffles the deck.
 */
using System.Collections.Generic;
using UnityEngine;

public class RejuvenationPod : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Rejuvenation Pod";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 4;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override int GetHealthValueChange(QuasaRelCard card)
    {
        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.cardType != CardTypeEnum.Ally || card.cardSubType != CardSubTypeEnum.Aldmor)
        {
            return 0;
        }
        return 1;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> valid = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            QuasaRelCard card = GameModel.GetGraveyard(i);
            // Only ally cards of the Aldmor subtype in the graveyard can be chosen.
            if (card.cardType == CardTypeEnum.Ally && card.cardSubType == CardSubTypeEnum.Aldmor)
            {
                valid.Add(card);
            }
        }
        return valid;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnUseAbility()
    {
        // The graveyard view is closed before the chosen card leaves the graveyard.
        GraveyardListDisplay.CloseGraveyard();
        GameModel.RemoveGraveyard(targets[0], true);
        GameModel.AddDeck(targets[0]);
        // The shuffle seed is the sum of both deck sizes and both heroes' current health. Example:
        // decks of 20 and 18 with heroes at 25 and 30 give a seed of 93.
        int randomness = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
        GameModel.ShuffleDeck(randomness);
        targets.Clear();
    }
}
