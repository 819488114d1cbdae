/*
 * Makes a Neutral ability whose effect depends on whether any location is in play. With a location
 * in play it needs one non-steadfast ally from either side that the hero can target. That ally is
 * returned to its original owner's deck. With no location in play it needs no target and draws two
 * cards for its owner. In both cases the cast card then goes to the graveyard.
 */
using System.Collections.Generic;
using UnityEngine;

public class RestForTheWeary : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Rest for the Weary";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.None;
        parent.castCost = 4;
    }

    public override int NumberOfTargets()
    {
        // Example: with 0 locations, NumberOfTargets is 0 and CanCast returns true, so the
        // two-card draw needs no target.
        if (GameModel.LocationsCount() > 0)
        {
            return 1;
        }
        return 0;
    }

    public override bool CanCast()
    {
        if (GameModel.LocationsCount() > 0)
        {
            return (GetTargets().Count > 0);
        }
        return true;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> valid = new List<QuasaRelCard>();
        if (GameModel.LocationsCount() > 0)
        {
            for (int i = 0; i < GameModel.AlliesCount(); i++)
            {
                QuasaRelCard ally = GameModel.GetAlly(i);
                // Allies with steadfast are left out, as are allies the hero cannot target; both
                // sides are checked the same way.
                if (!GameModel.CheckHasSteadfast(ally) && ally.CanBeTargetedBy(GameModel.GetHero()))
                {
                    valid.Add(ally);
                }
            }
            for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
            {
                QuasaRelCard ally = GameModel.GetEnemyAlly(i);
                if (!GameModel.CheckHasSteadfast(ally) && ally.CanBeTargetedBy(GameModel.GetHero()))
                {
                    valid.Add(ally);
                }
            }
        }
        return valid;
    }

    public override void StartTargeting()
    {
        MoveCameraToAll();
        targets.Clear();
        MoveToCastPosition();
    }

    public override void OnCast()
    {
        if (GameModel.LocationsCount() > 0)
        {
            // The current owner is saved before ownerSide is set back to originalOwner, so
            // ResetCard gets the side the ally was on.
            GameModel.RemoveAlly(targets[0]);
            int oldSide = targets[0].ownerSide;
            targets[0].ownerSide = targets[0].originalOwner;
            GameModel.AddDeck(targets[0]);
            targets[0].ResetCard(true, oldSide);
        }
        else
        {
            MoveToCastPosition();
            CameraControl.MoveCamera(CameraControl.CameraPosition.All);
            GameModel.Draw(parent.ownerSide);
            GameModel.Draw(parent.ownerSide);
            // Input is blocked for 1 second after the two draws.
            BlockInput(1f);
        }
        targets.Clear();
        MoveCastCardToGraveyard();
    }
}
