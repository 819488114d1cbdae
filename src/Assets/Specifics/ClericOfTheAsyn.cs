using UnityEngine;

public class ClericOfTheAsyn : SpecificCard
{
    private QuasaRelCard lastTargetedItemOrAbility; // this is an item or ability that was succesfully targeted, then abilities are checked in OnDestroyed
    private QuasaRelCard lastTargeter; // this is the card that triggered the ability, to ensure that when more than one card is targeted by an effect, that this card will only trigger once (in most cases)
    private QuasaRelCard lastTriggeredOn; // deals with the edge case of soul fissure + prophecies with either blaster tower or soulspark tower
        // in this case the trap is targeted (setting up trigger vars), but since soul fissure banishes the trap, the target variable
        // ends up being cleared. which would cause the trap that is banished to not properly set off ClericOfTheAsyn's ability
        // the lines where this variable are checked might have to be changed for other specific ally cards

    public ClericOfTheAsyn() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Cleric of the Asyn";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

    public override void OnTargeted(QuasaRelCard targeter, QuasaRelCard target)
    {
        if (target.cardType == CardTypeEnum.Item || target.cardType == CardTypeEnum.Ability)
        {
            lastTargetedItemOrAbility = target;
            lastTargeter = targeter;
        }
        else if (lastTargeter != targeter)
        {
            lastTargetedItemOrAbility = null;
            lastTargeter = null;
        }
    }

    public override void OnTurnEnd()
    {
        lastTargetedItemOrAbility = null;
        lastTargeter = null;
    }
    
    public override void OnDestroyed(QuasaRelCard card)
    {
        if (!(GameModel.CheckCanUsePassiveAbilities(parent)))
        {
            return;
        }

        if (card.cardType != CardTypeEnum.Item && card.cardType != CardTypeEnum.Ability)
        {
            return;
        }

        if (lastTargetedItemOrAbility != card)
        {
            return;
        }

        if (card == lastTriggeredOn && card.cardSubType == CardSubTypeEnum.Trap)
        {
            return;
        }
        
        lastTriggeredOn = card;

        parent.GainBaseAttack(2);
    }
}
