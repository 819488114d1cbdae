using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/* 
Set: Calamity
Cost: 2
Type: Artifact
Class: Shadow
Subclass: Orb
Rarity: Uncommon

Artifact: Ascendant of the Horde prevents 1 damage done to allies with cast cost 2 or less.

Action: Ability: Destroy target enemy Well of the Third Sun. */

public class AscendantOfTheHorde : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Ascendant of the Horde";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if (check.ownerSide != parent.ownerSide)
            return 0;
        if (check.cardType != CardTypeEnum.Ally)
            return 0;
        if (check.castCost > 2)
            return 0;
        return 1;
    }

    public override int AbilityCost()
    {
        return 0;
    }
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> actual = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard card = GameModel.GetEnemyItem(i);
            if (card.cardNumber == 107 && card.cardSet == CardSet.Prophecies)
                actual.Add(card);
        }
        return actual;
    }
    public override void OnUseAbility()
    {
        targets[0].Damage(99);
    }
}
