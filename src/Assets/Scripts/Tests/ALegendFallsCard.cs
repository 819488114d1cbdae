/*
 * Defines a Shadow-only rare ability whose one target must be an enemy ally with attack of at
 * least 3 that the player's hero can target. GetTargets builds that list and CanCast only needs it
 * to be non-empty.
 */
using System.Collections.Generic;

using UnityEngine;

public class ALegendFallsCard : SpecificCard
{

    public ALegendFallsCard()
    {
    }

    override public void Init()
    {
        parent.cardName = "A Legend Falls";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> results = new List<QuasaRelCard>();

        for (int ctr = 0; ctr < GameModel.EnemyAlliesCount(); ctr++)
        {
            QuasaRelCard curCard = GameModel.GetEnemyAlly(ctr);

            if (curCard.attack < 3)
                continue;

            if (!curCard.CanBeTargetedBy(GameModel.GetHero()))
                continue;

            results.Add(curCard);

        }

        return results;

    }

    public override bool CanCast()
    {
         return (GetTargets().Count > 0);
    }

    public override void StartTargeting()
    {
        // Earlier selections are cleared so that OnCast's targets[0] is the ally picked in this
        // targeting pass.
        targets.Clear();
        
        MoveToCastPosition();
        MoveCameraToEnemy();
        
    }

    override public void OnCast()
    {
        // Attachments are removed first. Health is then lowered through GainHealth with -3, and
        // the player's hero is credited as the source.
        targets[0].RemoveAttachCards(-1);
        targets[0].GainHealth(-3, GameModel.GetHero());
        
        MoveCastCardToGraveyard();
    }


}
