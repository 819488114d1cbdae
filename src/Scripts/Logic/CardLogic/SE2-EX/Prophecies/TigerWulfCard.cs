/*
 * Defines an ally card whose ability deals 99 damage to one chosen item or ally on either side,
 * after which each end of turn deals 99 damage to the card itself. Init writes its stats onto
 * parent. OnCast clears the usedAbility flag, OnUseAbility sets it and OnTurnEnd reads it.
 * GetAbilityTargets builds the target list, which also decides CanUseAbility.
 */
using System.Collections.Generic;
using SharpUnit;

public class TigerWulfCard : SpecificCard
{
    /// <summary>
    /// Set by OnUseAbility and cleared only in OnCast. While it is true, every OnTurnEnd call
    /// damages this card.
    /// </summary>
    private bool usedAbility;

    public TigerWulfCard() {}

    public override void Init()
    {
        parent.cardName = "Tiger Wulf";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.castCost = 5;
        parent.attack = 4;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Claw;
    }

    public override void OnCast()
    {
        usedAbility = false;
        base.OnCast();
    }

    public override int NumberOfAbilityTargets() {return 1;}
    public override int AbilityCost() {return 3;}
    public override bool CanUseAbility()
    {
        // Returns false when no item or ally on either side can be targeted.
        return GetAbilityTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> ret = new List<QuasaRelCard>();
        // The list holds own items, then own allies, enemy items and enemy allies. Item slots must
        // also have cardType Item.
        for(int i = 0; i < GameModel.ItemsCount(); i++)
        {
            QuasaRelCard item = GameModel.GetItem(i);
            if(item.cardType == CardTypeEnum.Item && item.CanBeTargetedBy(parent))
            {
                ret.Add(item);
            }
        }
        for(int i = 0; i < GameModel.AlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetAlly(i);
            if(ally.CanBeTargetedBy(parent))
            {
                ret.Add(ally);
            }
        }
        for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GameModel.GetEnemyItem(i);
            if(item.cardType == CardTypeEnum.Item && item.CanBeTargetedBy(parent))
            {
                ret.Add(item);
            }
        }
        for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetEnemyAlly(i);
            if(ally.CanBeTargetedBy(parent))
            {
                ret.Add(ally);
            }
        }
        return ret;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToAll();
    }

    public override void OnUseAbility()
    {
        // Only the first target is used, matching NumberOfAbilityTargets returning 1.
        targets[0].Damage(99, 0f, parent);
        usedAbility = true;
    }

    public override void OnTurnEnd()
    {
        if(usedAbility)
        {
            parent.Damage(99, 0f, parent, false, false, AttackTypeEnum.EndOfTurn);
        }
    }
}
