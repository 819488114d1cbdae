/*
 * A one-target ability that clears negative effects from any hero or ally, on either side, that
 * has such effects and can be targeted by the caster's hero. GetTargets builds the candidate list,
 * and CanCast allows casting only when that list is non-empty. OnCast moves the card to the
 * graveyard and then cleans targets[0].
 */
using System.Collections.Generic;

public class RejuvenatingRitualCard : SpecificCard
{
    public RejuvenatingRitualCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Rejuvenating Ritual";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 1;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override bool CanCast()
    {
        // The card cannot be cast when no hero or ally on either side has negative effects.
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        // Candidates are appended in a fixed order: own hero, own allies, enemy hero, enemy
        // allies.
        List<QuasaRelCard> returnList = new List<QuasaRelCard>();

        QuasaRelCard myHero = GameModel.GetHero();     //  negative effects on your hero can be removed

        // Targeting rights are always judged against your own hero, even when the candidate is
        // your hero.
        if (myHero != null && myHero.CanBeTargetedBy(myHero) && myHero.HasNegativeEffects())
        {
            returnList.Add(myHero);
        }

        for (int i = 0; i < GameModel.AlliesCount(); i++)    //  also your allies
        {
            QuasaRelCard check = GameModel.GetAlly(i);
            if (check.CanBeTargetedBy(myHero) && check.HasNegativeEffects())
            {
                returnList.Add(check);
            }
        }

        QuasaRelCard enemyHero = GameModel.GetEnemyHero();     //  and their hero

        if (enemyHero != null && enemyHero.CanBeTargetedBy(myHero) && enemyHero.HasNegativeEffects())
        {
            returnList.Add(enemyHero);
        }

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)    //  as well as their allies
        {
            QuasaRelCard check = GameModel.GetEnemyAlly(i);
            if (check.CanBeTargetedBy(myHero) && check.HasNegativeEffects())
            {
                returnList.Add(check);
            }
        }


        return returnList;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        MoveCastCardToGraveyard();
        // Only the first target is cleaned, which matches NumberOfTargets returning 1.
        targets[0].RemoveNegativeEffects();
    }
}
