/*
 * Defines a 1/7 Rogue ally whose on-summon step takes one targetable enemy ally costing 3 or less
 * into its owner's hand, and whose attack grows with its owner's hand size while its passives
 * work. NumberOfTargets asks for a target only when such an ally exists and passives are usable.
 * OnCast skips the steal if the target is steadfast or the hand is full, and OnHandChanged keeps
 * the bonus current.
 */
using System.Collections.Generic;

public class OliverFagin : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Oliver Fagin";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 7;
        parent.attack = 1;
        parent.maxHealth = 7;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public bool OnSummonAbilityActive()
    {
        bool b = true;
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == b;
    }
    
    public override int NumberOfTargets()
    {
        return OnSummonAbilityActive() ? 1 : 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetEnemyAlly(i);
            if(ally.CanBeTargetedBy() && ally.castCost <= 3)
            {
                targets.Add(GameModel.GetEnemyAlly(i));
            }
        }
        return targets;
    }

    public override void OnCast()
    {
        GameModel.AddAlly(parent);
        if(targets.Count > 0 && !GameModel.CheckHasSteadfast(targets[0]) && GameModel.HandCount(parent.ownerSide) < GameModel.MaxHandSize())
        {
            GameModel.RemoveAlly(targets[0]);
            // The old side is saved before ownerSide is overwritten, so that ResetCard receives
            // it.
            int originalOwner = targets[0].ownerSide;
            targets[0].ownerSide = parent.ownerSide;
            GameModel.AddHand(targets[0]);
            targets[0].ResetCard(true, originalOwner);
        }
        // Hand size may have changed, so the bonus is recomputed.
        parent.UpdateAttack();
    }

    public override void OnHandChanged(int side)
    {
        if(side == parent.ownerSide)
        {
            parent.UpdateAttack();
        }
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if(card != parent)
        {
            return 0;
        }

        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }
        
        // E.g. four cards in hand add 4, giving 5 with base attack 1.
        int cardAmount = GameModel.HandCount(parent.ownerSide);
        return cardAmount;
    }
}
