/*
 * Defines an ally with Steadfast for itself, a blocking passive, and a free ability that exiles an
 * ally from either graveyard. GetAbilityTargets gathers allies from the player's graveyard and
 * then the enemy's. CanUseAbility needs at least one of them, and OnUseAbility takes the single
 * chosen target out of play.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpiritWarden : SpecificCard
{

    public SpiritWarden()
    {
    }

    public override void Init()
    {
        parent.cardName = "Spirit Warden";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

    /// <summary>
    /// Steadfast applies only to this card and only while its passives are usable.
    /// </summary>
    public override bool CheckHasSteadfast(QuasaRelCard check)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return false;
        }

        if (check != parent)
        {
            return false;
        }

        return true;
    }

    public override int AbilityCost()
    {
        return 0;
    }

    public override bool CanUseAbility()
    {
        return (GetAbilityTargets().Count > 0);
    }

    /// <summary>
    /// Blocks only enemy-side allies from returning to hand from a graveyard. Own-side cards and
    /// non-ally cards are never blocked, and every card is allowed while this card's passives are
    /// suppressed.
    /// </summary>
    public override bool CheckCanReturnToHandFromGraveyard(QuasaRelCard check)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return true;
        }

        if (check.ownerSide == parent.ownerSide)
        {
            return true;
        }

        if (check.cardType != CardTypeEnum.Ally)
        {
            return true;
        }

        return false;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> cards = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            QuasaRelCard card = GameModel.GetGraveyard(i);
            if (card.cardType == CardTypeEnum.Ally) cards.Add(card);
        }

        for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++)
        {
            QuasaRelCard card = GameModel.GetEnemyGraveyard(i);
            if (card.cardType == CardTypeEnum.Ally) cards.Add(card);
        }
                    
        return cards;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToAll();
    }

    public override void OnUseAbility()
    {
        // The graveyard view is closed before the card leaves the graveyard. The card is then
        // removed from the game rather than returned anywhere.
        GraveyardListDisplay.CloseGraveyard();
        GameModel.RemoveGraveyard(targets[0]);
        GameModel.RemoveFromTheGame(targets[0]);
    }
}
