/*
 * Ability that heals a chosen friendly character by 4 and strips its negative effects and
 * enemy-owned attachments. GetTargets offers the hero and each friendly ally that is hurt, has
 * negative effects or carries an attachment from another side. OnCast plays the heal effect,
 * applies negative damage, saves the owner side and sends the card to the graveyard. OnEffectDone
 * does the cleanup when the effect calls back.
 */
using UnityEngine;
using System.Collections.Generic;

/***********************************
 * Healing Touch
 * Ability 3
 * Common
 * Priest
 * Heal a target friendly character by 4, and remove their negative effects, including enemy cards attached to them.
 */

public class HealingTouchCard : SpecificCard
{
	/// <summary>
	/// Set in OnCast and read in OnEffectDone to decide which attachments belong to another side.
	/// </summary>
	int ownerBeforeCasting;
	public HealingTouchCard()
	{
	}
	
	/////////////////////////
	
	public override void Init()
	{
		parent.cardName = "Healing Touch";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets() { return 1; }
	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> targets = new List<QuasaRelCard>();

		QuasaRelCard card = GameModel.GetHero();
		
		if (card.curHealth < card.maxHealth || card.HasNegativeEffects())
			targets.Add(card);
		else
		{
			for (int i = 0; i < card.attachedCards.Count; ++i)
			{
				if (card.attachedCards[i].ownerSide != parent.ownerSide)
				{
					targets.Add(card);
					break;
				}
			}
		}
		
		for (int i = 0; i < GameModel.AlliesCount(); ++i)
		{
			card = GameModel.GetAlly(i);
		
			if (card.curHealth < card.maxHealth || card.HasNegativeEffects())
				targets.Add(card);
			else
			{
				for (int j = 0; j < card.attachedCards.Count; ++j)
				{
					if (card.attachedCards[j].ownerSide != parent.ownerSide)
					{
						targets.Add(card);
						break;
					}
				}
			}
		}
		
		return targets;
	}
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();

		MoveCameraToPlayer();
	}
	public override void OnCast()
    {
		BlockInput(4f);
		MoveCameraToPlayer();
		QuasaRelCard card = targets[0];
		DoEffect("HealEffect", card, 5f, new Gameplay.CallbackFunction(OnEffectDone), false);
		card.Damage(-4, 3f, GameModel.GetHero());
		ownerBeforeCasting = parent.ownerSide;
		MoveCastCardToGraveyard();
    }
    public void OnEffectDone()
    {
		for (int i = 0; i < targets[0].attachedCards.Count; ++i)
		{
			QuasaRelCard ce = targets[0].attachedCards[i];
			if (ce.ownerSide != ownerBeforeCasting)
			{
				targets[0].RemoveAttachedCard(ce, false);
				// Steps the index back so that, when RemoveAttachedCard drops the card from the
				// list, the attachment that shifts into this slot is not skipped.
				--i;
			}
		}
    	targets[0].RemoveNegativeEffects();
	}
}
