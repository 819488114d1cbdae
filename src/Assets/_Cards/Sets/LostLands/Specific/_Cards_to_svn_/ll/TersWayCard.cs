/*
 * Tracks the item or ability most recently targeted while this card is attached to its hero, and
 * rewards that hero with 1 Shadow Energy and a draw when that same card is destroyed. OnTargeted
 * records the target, OnTurnEnd forgets it, and OnDestroyed checks for a match and then detaches
 * this card.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// TersWayCard - Ter's Way
/// (2) Warrior Ability - Attachment
/// Passive Ability: If the next item or ability destroyed is the one targeted by this ability, gain 1 Shadow Energy,
/// draw 1, and this ability is destroyed.
/// </summary>
public class TersWayCard : SpecificCard
{
	/// <summary>
	/// Set and cleared together, so a tracked target always has its targeter alongside it.
	/// </summary>
	private QuasaRelCard lastTargetedItemOrAbility;
    private QuasaRelCard lastTargeter;
    
    /// <summary>
    /// Survives turn ends, so the same Trap can reward only once.
    /// </summary>
    private QuasaRelCard lastTriggeredOn = null;
    
    public override void Init()
    {
        parent.cardName = "Ter's Way";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }
	
	public override void OnTargeted(QuasaRelCard targeter, QuasaRelCard target)
	{		
		// Targeting anything else keeps the record only when the targeter is the same.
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
		if (card.cardType != CardTypeEnum.Item &&
			card.cardType != CardTypeEnum.Ability)
		{
			return;
		}
		
		if (lastTargetedItemOrAbility != card)
		{
			return;
		}

        // A Trap that was already rewarded gives nothing when it is destroyed again.
        if (card == lastTriggeredOn && card.cardSubType == CardSubTypeEnum.Trap)
        {
            return;
        }

        lastTriggeredOn = card;
		
        QuasaRelCard myHero = GameModel.GetHero(parent);
        myHero.SetShadowEnergy(myHero.shadowEnergy + 1);
        GameModel.Draw(parent.ownerSide);

		// Cleared before Detatch so its self-target check cannot grant a second reward.
		lastTargetedItemOrAbility = null;
		lastTargeter = null;
		Detatch(false, false);
	}
	
    public override bool CanCast()
    {
        QuasaRelCard hero = GameModel.GetHero(parent);

        for (int i = 0; i < hero.attachedCards.Count; i++)
        {
            // Casting is refused while the hero already carries an attachment that passes this
            // card-number check.
            if (hero.attachedCards[i].IsCardNumber(51, CardSet.Lands))
            {
                return false;
            }
        }
		
        return true;
    }
    
    public override void OnCast()
    {
        QuasaRelCard hero = GameModel.GetHero();
        parent.attachedTo = GameModel.GetHero();
        hero.AttachCard(parent);
        DoEffect("sfx/PriestBuff", parent.attachedTo, 3);
    }
    
    public override void Detatch(bool dontKill, bool parentLeftPlay)
    {
        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }
        
        QuasaRelCard hero = parent.attachedTo;
        hero.attachedCards.Remove(parent);
		
		// With dontKill, the card only leaves the hero's list and stays alive.
		if (dontKill) { return; }
		
		// Destroying this card while it is the tracked target still pays the reward.
		if (lastTargetedItemOrAbility == parent)
		{
	        QuasaRelCard myHero = GameModel.GetHero(parent);
	        myHero.SetShadowEnergy(myHero.shadowEnergy + 1);
	        GameModel.Draw(parent.ownerSide);
		}
        
        parent.DestroyCard();
    }
}
