/*
 * Banish, a single-target Priest ability that sends an ally back into its original owner's deck
 * and shuffles it. GetTargets scans friendly and enemy allies and keeps those without steadfast
 * that the hero can target. CanCast needs at least one such ally, and OnCast checks the chosen
 * target again before moving it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ex064 : SpecificCard
{
    public ex064()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardName = "Banish";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;

        parent.castCost = 4;
    }

    public override bool CanCast()
    {
        return (GetTargets().Count > 0);
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        // Clearing first means a choice from an earlier cast is not carried into this one.
        targets.Clear();

        MoveToCastPosition();
        MoveCameraToAll();
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.AlliesCount(); ++i)
        {
            QuasaRelCard card = GameModel.GetAlly(i);
            if (!GameModel.CheckHasSteadfast(card) &&
                card.CanBeTargetedBy(GameModel.GetHero()))
                list.Add(card);
        }

        for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i)
        {
            QuasaRelCard card = GameModel.GetEnemyAlly(i);
            if (!GameModel.CheckHasSteadfast(card) &&
                card.CanBeTargetedBy(GameModel.GetHero()))
                list.Add(card);
        }
        return list;
    }

    public override void OnCast()
    {
        // Steadfast is checked again here, so a target that gained it after selection stays in
        // play.
        if (GameModel.AlliesContains(targets[0]) && !GameModel.CheckHasSteadfast(targets[0]))
        {
            GameModel.RemoveAlly(targets[0]);

            int oldSide = targets[0].ownerSide;
            // Control goes back to originalOwner before AddDeck, and that side is made current for
            // the shuffle.
            targets[0].ownerSide = targets[0].originalOwner;

            GameModel.AddDeck(targets[0]);
            targets[0].ResetCard(true, oldSide);

            int before = GameModel.CurSide();
            GameModel.SetCurSide(targets[0].ownerSide);
            // The shuffle argument sums both deck sizes and both heroes' health, for example 20 +
            // 18 + 30 + 25 = 93.
            int totalCount = GameModel.DeckCount() + GameModel.EnemyDeckCount()
                + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
            GameModel.ShuffleDeck(totalCount);
            GameModel.SetCurSide(before);
        }

        MoveCastCardToGraveyard();
    }
}
