/*
 * Makes a Neutral ability that targets one enemy ally. A target with cast cost below 3 is removed
 * from the game unless it has steadfast, and any other target takes 2 damage. If the caster
 * controls no location and an active location exists, that location is reset and returned to its
 * original owner. It is then put into that owner's deck ahead of every card already there. The
 * cast card then goes to the graveyard.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sinkhole : SpecificCard
{

    public override void Init()
    {
        parent.cardName = "Sinkhole";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    /// <summary>
    /// Walks every location in play and returns true only when none of them is owned by this card's
    /// side.
    /// </summary>
    private bool ControlNoLocations()
    {
        for (int i = 0; i < GameModel.LocationsCount(); i++)
        {
            if (GameModel.GetLocation(i).ownerSide == parent.ownerSide)
            {
                return false;
            }
        }
        return true;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> valid = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetEnemyAlly(i);
            if (ally.CanBeTargetedBy(parent))
            {
                valid.Add(ally);
            }
        }
        return valid;
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        // Example: a cost 2 target is removed from the game unless it has steadfast, in which case
        // nothing happens to it; a cost 3 target takes 2 damage credited to the hero.
        if (targets[0].castCost < 3)
        {
            if (!GameModel.CheckHasSteadfast(targets[0]))
            {
                GameModel.RemoveFromTheGame(targets[0], true);
            }
        }
        else
        {
            targets[0].Damage(2, 0f, GameModel.GetHero());
        }

        if (ControlNoLocations() && GameModel.GetActiveLocation() != null)
        {
            QuasaRelCard loc = GameModel.GetActiveLocation();                  
            loc.ResetCard();

            GameModel.RemoveLocation(loc);
            loc.ownerSide = loc.originalOwner;

            // Deck calls here take no side argument, so the current side is switched to the
            // location owner's during the rebuild and then restored.
            int oldSide = GameModel.CurSide();
            GameModel.SetCurSide(loc.ownerSide);

            List<QuasaRelCard> temp = new List<QuasaRelCard>();
            // Draining the deck into temp and adding the location before re-adding the old cards
            // in order places the location ahead of all of them.
            while (GameModel.DeckCount() > 0)
            {
                QuasaRelCard e = GameModel.GetDeck(0);
                temp.Add(e);
                GameModel.RemoveDeck(e);
            }
            GameModel.AddDeck(loc);
            for (int i = 0; i < temp.Count; i++)
            {
                GameModel.AddDeck(temp[i]);
            }

            GameModel.SetCurSide(oldSide);
        }

        MoveCastCardToGraveyard();
    }
}
