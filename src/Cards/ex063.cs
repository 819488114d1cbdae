/*
 * Devoted Lightbearer, a 3-cost 2/4 Priest ally whose two passives work only while GameModel
 * allows its passive abilities: its owner's costly allies get cheaper, and it has steadfast for
 * itself while it carries attachments.
 */
using UnityEngine;

public class ex063 : SpecificCard
{
    public ex063()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardName = "Devoted Lightbearer";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ally;

        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 4;
    }

    public override int GetSummoningCostIncrease(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return 0;

        if (card.ownerSide != parent.ownerSide)
            return 0;

        if (card.cardType != CardTypeEnum.Ally)
            return 0;

        if (card.castCost < 5)
            return 0;

        // A negative increase is a discount: an own ally costing 6 gets -1, and one costing 4 gets
        // 0.
        return -1;
    }

    public override bool CheckHasSteadfast(QuasaRelCard check)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return false;

        if (check != parent)
            return false;

        if (parent.attachedCards.Count == 0)
            return false;

        return true;
    }
}
