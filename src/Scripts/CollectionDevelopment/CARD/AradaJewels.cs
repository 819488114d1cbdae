/*
 * Defines an uncommon Priest attachment ability costing 2 whose bonus scales with its host's
 * attachments. Targeting offers allies that do not already carry a copy of this card and accept
 * being targeted. Casting attaches it to the one chosen ally and refreshes that ally's attack and
 * health.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using System.Collections.Generic;
using SharpUnit;
using HiddenObjective;

public class AradaJewels : SpecificCard {

    public AradaJewels() {
    }

    public override void Init () {
		parent.cardName = "Arada Jewels";
		
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		
		parent.castCost = 2;
	}
	
	public override bool CanCast() {
		if (GetTargets().Count == 0)
		{
			return false;
		}
		
		return true;
	}
	
	public override List<QuasaRelCard> GetTargets() {
		List<QuasaRelCard> temp = new List<QuasaRelCard>();
	
		for (int i = 0; i < GameModel.AlliesCount(); ++i)
		{
			// Set when any attached card matches this card's number and set, so one ally never
			// holds two copies.
			bool notUse = false;
			QuasaRelCard ally = GameModel.GetAlly(i);
			for (int j = 0; j < ally.attachedCards.Count; ++j)
			{
				if (ally.attachedCards[j].cardNumber == parent.cardNumber && ally.attachedCards[j].cardSet == parent.cardSet)
				{
					notUse = true;
				}
			}
	
			if (!notUse && ally.CanBeTargetedBy())
			{
				temp.Add(ally);
			}
		}
		
		return temp;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
	
		MoveToCastPosition();
        MoveCameraToPlayer();
	}
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
		
		targets[0].UpdateAttack();
		targets[0].UpdateHealth();
	}
	
	/// <summary>
	/// Both stat hooks return the host's AttachedCardsCount and 0 for every other card; e.g. a host
	/// reporting 3 gains +3 attack and +3 health.
	/// </summary>
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (card != parent.attachedTo)
		{
			return 0;
		}
		
		int val = card.AttachedCardsCount();
		
		return val;
	}
	
	public override int GetHealthValueChange(QuasaRelCard card) {
		if (card != parent.attachedTo)
		{
			return 0;
		}
		
		int val = card.AttachedCardsCount();
		
		return val;
	}
}
