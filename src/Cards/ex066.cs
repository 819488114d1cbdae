/*
 * Incense of Atonement, a Priest artifact that enters play as an item and then reacts to each card
 * cast. When the cast card is an attachment already attached to something, the opposing hero takes
 * 1 magic damage from the owner's hero.
 */
using UnityEngine;

public class ex066 : SpecificCard
{
    public ex066()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardName = "Incense of Atonement";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;

        parent.castCost = 2;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override void OnCardCast(QuasaRelCard card)
    {
        if (card.attachedTo == null)
            return;

        if (card.cardSubType != CardSubTypeEnum.Attachment)
            return;

        QuasaRelCard hero = GameModel.GetHero();
        // Comparing both heroes with the owner's hero picks out the opposing one, whichever side
        // this item is on.
        if (hero != GameModel.GetHero(parent))
            hero.Damage(1, 0, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic);

        hero = GameModel.GetEnemyHero();
        if (hero != GameModel.GetHero(parent))
            hero.Damage(1, 0, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic);
    }
}
