/*
 * Mass Purification, a Priest ability that strips attachments from both heroes and from the allies
 * and items on each side, then moves itself to the graveyard.
 */
using UnityEngine;

public class ex065 : SpecificCard
{
    public ex065()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardName = "Mass Purification";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;

        parent.castCost = 5;
    }

    public override void OnCast()
    {
        QuasaRelCard hero = GameModel.GetHero();
        if (hero != null)
            hero.RemoveAttachCards();

        for (int i = 0; i < GameModel.AlliesCount(); ++i)
        {
            QuasaRelCard ally = GameModel.GetAlly(i);
            if (ally.attachedCards.Count > 0)
                ally.RemoveAttachCards();
            // If removing attachments changed the ally list so another card now sits at index i, i
            // steps back to visit it. With [A, B], A leaving makes GetAlly(0) return B, so i goes
            // to -1 and then back to 0.
            if (i < GameModel.AlliesCount() && GameModel.GetAlly(i) != ally)
                --i;
        }

        for (int i = 0; i < GameModel.ItemsCount(); ++i)
            GameModel.GetItem(i).RemoveAttachCards();

        hero = GameModel.GetEnemyHero();
        if (hero != null)
            hero.RemoveAttachCards();

        for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i)
        {
            QuasaRelCard ally = GameModel.GetEnemyAlly(i);
            if (ally.attachedCards.Count > 0)
                ally.RemoveAttachCards();
            if (i < GameModel.EnemyAlliesCount() && GameModel.GetEnemyAlly(i) != ally)
                --i;
        }

        for (int i = 0; i < GameModel.EnemyItemsCount(); ++i)
            GameModel.GetEnemyItem(i).RemoveAttachCards();

        MoveCastCardToGraveyard();
    }
}
