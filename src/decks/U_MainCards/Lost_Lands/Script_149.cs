/*
 * Makes a Neutral artifact item that uses shadow energy. For 2 energy, with no target, its ability
 * sets a flag that lasts until turn end. While the flag is set, its own side's Aldmor allies gain
 * +1 attack for each Item-type artifact in the item list.
 */
using UnityEngine;

public class AldmorConflux : SpecificCard
{
    /// <summary>
    /// Set by OnUseAbility and cleared by OnTurnEnd; while false the attack bonus is 0.
    /// </summary>
    bool abilityActive;
    public override void Init()
    {
        parent.cardName = "Aldmor Conflux";
        parent.rarity = RarityEnum.Epic;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 6;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 2;
    }
    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.cardType != CardTypeEnum.Ally || card.cardSubType != CardSubTypeEnum.Aldmor)
        {
            return 0;
        }

        if (!abilityActive)
        {
            return 0;
        }

        int num = 0;
        // Counted each time attack is computed, so the bonus follows artifacts entering or
        // leaving. Example: this card plus two other artifacts gives +3.
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            QuasaRelCard item = GameModel.GetItem(i);
            if (item.cardType == CardTypeEnum.Item && item.cardSubType == CardSubTypeEnum.Artifact)
            {
                num += 1;
            }
        }
        return num;
    }

    public override void OnUseAbility()
    {
        abilityActive = true;
        // The ability takes no targets, so the list is only cleared.
        targets.Clear();
    }

    public override void OnTurnEnd()
    {
        abilityActive = false;
    }
}
