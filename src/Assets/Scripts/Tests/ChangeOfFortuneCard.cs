/*
 * Defines a neutral ability that hits one Support item with 99 damage. GetTargets gathers
 * Support-subtype items from the player's item row first, then from the enemy's. CanCast needs
 * that list to be non-empty. OnCast damages targets[0], crediting the player's hero, and then
 * moves this card to the graveyard.
 */
using System.Collections.Generic;

public class ChangeOfFortuneCard : SpecificCard
{

    public ChangeOfFortuneCard()
    {
    }

    override public void Init()
    {
        parent.cardName = "Change of Fortune";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> results = new List<QuasaRelCard>();

        for (int ctr = 0; ctr < GameModel.ItemsCount(); ctr++)
        {
            QuasaRelCard curCard = GameModel.GetItem(ctr);

            if (curCard.cardSubType != CardSubTypeEnum.Support)
                continue;

            results.Add(curCard);
        }
        for (int ctr = 0; ctr < GameModel.EnemyItemsCount(); ctr++)
        {
            QuasaRelCard curCard = GameModel.GetEnemyItem(ctr);

            if (curCard.cardSubType != CardSubTypeEnum.Support)
                continue;

            results.Add(curCard);
        }

        return results;



    }

    public override int NumberOfTargets()
    {
        return 1;
    }


    public override void StartTargeting()
    {
        targets.Clear();

        // The camera shows both sides, since the target may come from either item row.
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        MoveToCastPosition();

    }

    override public void OnCast()
    {
        targets[0].Damage(99, 0f, GameModel.GetHero());

        MoveCastCardToGraveyard();
    }




}
