/*
 * Keeps enemy allies at one less attack while this ally can use passive abilities:
 * GetAttackValueChange supplies the -1, and OnSummoned and OnCast make the affected cards
 * recompute their attack.
 */
using UnityEngine;

public class Grimghast : SpecificCard
{
    public Grimghast() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Grimghast";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Fire;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public override void OnSummoned(QuasaRelCard card)
    {
        // Enemy cards summoned later are recomputed so they pick up the -1 as they arrive.
        if (card.ownerSide != parent.ownerSide)
        {
            card.UpdateAttack();
        }
    }

    public override void OnCast()
    {
        // The ally is added before enemy allies are refreshed, so they recompute with it in play.
        GameModel.AddAlly(parent);

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i ++)
        {
            QuasaRelCard card = GameModel.GetEnemyAlly(i);
            card.UpdateAttack();
        }
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }
        if (card.ownerSide == parent.ownerSide)
        {
            return 0;
        }
        if (card.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }
        return -1;
    }
}
