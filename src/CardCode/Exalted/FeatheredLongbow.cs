/*
 * Hunter bow that, unless it is already marked as summoned, gains 1 base attack and 1 durability
 * on cast when the enemy has at least as many resources as its owner.
 */
using UnityEngine;

public class FeatheredLongbow : SpecificCard
{

    public FeatheredLongbow() : base()
    {

    }

    public override void Init()
    {
        parent.cardName = "Feathered Longbow";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Hunter;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.attackType = AttackTypeEnum.Bow;
        parent.castCost = 3;
        parent.attack = 1;
        parent.durability = 2;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent); // Place into item zone while checking

        // A card already marked as summoned is placed but gets no bonus.
        if (parent.summonedAlready == true)
        {
            return;
        }

        // Ties count: enemy 5 against own 5 grants the bonus, but enemy 4 against own 5 does not.
        if (GameModel.EnemyResourcesCount() >= GameModel.ResourcesCount())
        {
            parent.GainBaseAttack(1);
            parent.durability++;
            parent.UpdateDurability();
        }
    }
}
