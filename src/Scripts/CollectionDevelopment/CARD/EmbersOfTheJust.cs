/*
 * Defines a common Priest attachment that goes on an enemy ally and sets it on fire for the
 * caster's hero unless the host is immune. During its owner's turn, OnTargeted remembers the last
 * ability card that was targeted. If that card is this one when it is detached, it is not
 * destroyed. Instead it becomes a usable item, queued as the clicked card, whose ability deals 4
 * magic damage to an enemy. The card then returns to hand, or to the graveyard when the hand
 * already holds 7 or more.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using System.Collections.Generic;
using SharpUnit;
using HiddenObjective;

public class EmbersOfTheJust : SpecificCard {
	
	//Fields ===============
	private QuasaRelCard lastTargetedAbility = null;
	private QuasaRelCard lastTargeter = null;
	
	//Fields ===============

    public EmbersOfTheJust() {
    }

    public override void Init () {
		parent.cardName = "Embers of the Just";
		
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		
		parent.castCost = 2;
	}
	
	public override bool CanCast() {
		return GetTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetTargets() {
		return GetTargets_EnemyAllies_ForAttachment();
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override void StartTargeting() {
		targets.Clear();
	
        MoveToCastPosition();
        MoveCameraToEnemy();
	}
	
	public override void OnCast() {
		targets[0].AttachCard(parent);
		
		if (GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return;
		}
		
		targets[0].SetOnFire(GameModel.GetHero(parent));
	}
	
	public override void OnTargeted(QuasaRelCard targeter, QuasaRelCard target) {
		if (GameModel.CurSide() != parent.ownerSide)
		{
			return;
		}
	
		// A targeted ability is recorded with its targeter. A non-ability target from another
		// targeter drops the record, while one from the same targeter keeps it.
		if (target.cardType == CardTypeEnum.Ability)
		{
			lastTargetedAbility = target;
			lastTargeter = targeter;
		}
		else
		{
			if (lastTargeter != targeter)
			{
				lastTargetedAbility = null;
				lastTargeter = null;
			}
		}
	}
	
	public override void Detatch(bool dontKill, bool parentLeftPlay) {
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}
		
		QuasaRelCard detachedFrom = parent.attachedTo;
		detachedFrom.attachedCards.Remove(parent);

		if (dontKill)
		{
			return;
		}

		// The card is salvaged only outside simulation, on the owner's turn, and when it was the
		// last ability targeted; otherwise it is destroyed as usual.
		if (lastTargetedAbility == parent && parent.ownerSide == GameModel.CurSide() && !GameModel.isSimulating)
		{
			GameModel.OnDestroyed(parent);
			parent.attachedTo = null;
			
			GameModel.AddItem(parent);
			
			UpdateHand();
			
			// If a clicked card is already queued, this card goes into prevClickedCard instead of
			// replacing it.
			if (GameController.queuedClickedCard != null)
			{
				GameController.prevClickedCard = parent;
			}
			else
			{
				GameController.queuedClickedCard = parent;
			}
			
			ClearTargets();
			
			GameModel.GetActionReadyCards();
		}
		else
		{
			parent.DestroyCard();
		}
	}
	
	/// <summary>
	/// The ability costs 99 until some card is queued as clicked, and nothing after that.
	/// </summary>
	public override int AbilityCost() {
		if (GameController.queuedClickedCard == null)
		{
			return 99;
		}
		
		return 0;
	}
	
	public override int NumberOfAbilityTargets() {
	
		if (GameController.queuedClickedCard == null)
		{
			return 0;
		}
		
		if (GetAbilityTargets().Count == 0)
		{
			return 0;
		}
		
		return 1;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_AllEnemies();
	}
	
	public override bool CanUseAbility() {
		return GameController.queuedClickedCard != null && GetAbilityTargets().Count > 0;
	}

    public override bool CanBeCanceled()
    {
        if (!GameModel.gameData.isAbility)
        {
            return true;
        }

        return true;
    }

    public override bool ShowDoneInsteadOfCancel()
    {
        return GameModel.gameData.isAbility;
    }
	
	/// <summary>
	/// Cancelling during the ability phase sends the card back the same way OnUseAbility does and
	/// returns false; any other cancel returns true.
	/// </summary>
	public override bool OnCanceled() {
        if (GameModel.gameData.isAbility)
        {
            GameModel.RemoveItem(parent);

            if (GameModel.HandCount() < 7)
            {
                GameModel.AddHand(parent);

                parent.ResetCard();
            }
            else
            {
                GameModel.AddGraveyard(parent);
            }

            return false;
        }
    
		return true;
	}
	
	public override void OnUseAbility() {
		if (targets.Count > 0 && !GameModel.CheckImmuneToEnemyAttachments(targets[0]))
		{
			targets[0].Damage(4, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic);
		}
		
        GameModel.RemoveItem(parent);

        if (GameModel.HandCount() < 7)
        {
            GameModel.AddHand(parent);

            parent.ResetCard();
        }
        else
        {
            GameModel.AddGraveyard(parent);
        }
	}
	
	public override void OnTurnEnd() {
		lastTargetedAbility = null;
		lastTargeter = null;
	}
}
