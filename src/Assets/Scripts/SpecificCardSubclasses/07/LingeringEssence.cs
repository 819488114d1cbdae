/*
 * Attaches itself to its owner's hero and watches targeting during the owner's turn. It remembers
 * the last ability card targeted and who targeted it, and when that remembered card is later
 * detached and destroyed, the hero gains one shadow energy and heals 3. OnTurnEnd wipes the
 * memory.
 */
using UnityEngine;
using System.Collections.Generic;

/*
2 – Lingering Essence
Priest Ability Attachment
Common
When an attachment targeted by your ability is destroyed during your turn, gain 1 shadow energy and heal 3.
*/

public class LingeringEssence : SpecificCard {
	
	/// <summary>
	/// Set by OnTargeted and compared by reference against detached cards; cleared at turn end or
	/// when a different targeter aims at a non-ability card.
	/// </summary>
	private QuasaRelCard lastTargetedAbility;
	private QuasaRelCard lastTargeter;
	
	public LingeringEssence () {
	}
	
	public override void Init ()
	{
		parent.cardName = "Lingering Essence";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 2;
	}
	
	public override bool CanCast ()
	{
		QuasaRelCard hero = GameModel.GetHero(parent);
		for (int i = 0; i < hero.attachedCards.Count; i++) {
			if (hero.attachedCards[i].IsCardNumber(68, CardSet.Prophecies)) {
				return false;
			}
		}
		
		return true;
	}
		
	public override void OnCast() {
		QuasaRelCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();				
		hero.AttachCard(parent);
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3f);
	}
	
	public override void OnTargeted(QuasaRelCard targeter, QuasaRelCard target) {
		if (GameModel.CurSide() != parent.ownerSide) {
			return;
		}
		if (target.cardType == CardTypeEnum.Ability) {
			lastTargetedAbility = target;
			lastTargeter = targeter;
		} else if (lastTargeter != targeter) {
			lastTargetedAbility = null;
			lastTargeter = null;
		}
	}
	
	public override void Detatch (bool dontKill, bool parentLeftPlay) {
		if (parent.gameObject) {
			parent.gameObject.transform.parent = null;
		}	
		QuasaRelCard attachedTo = parent.attachedTo;
		// The card leaves the list before the dontKill check, so even a non-destroying detach
		// removes it.
		attachedTo.attachedCards.Remove(parent);
		if (dontKill) {
			return;
		} 
		
		// Handles this card itself being the remembered target; OnCardDetached covers other
		// attachments.
		if (lastTargetedAbility == parent) {
			QuasaRelCard hero = GameModel.GetHero(parent);
			hero.SetShadowEnergy(hero.shadowEnergy + 1);
			hero.Heal(3, hero);
		}
		parent.DestroyCard();
	}
		
	public override void OnCardDetached (QuasaRelCard attachedTo, QuasaRelCard removed, bool dontKill, int sideBeforeGraveyard) {
		if (lastTargetedAbility != removed) {
			return;
		}
		if (GameModel.CurSide() != parent.ownerSide) {
			return;
		}
		if (dontKill) {
			return;
		}
		QuasaRelCard hero = GameModel.GetHero(parent);
		hero.SetShadowEnergy(hero.shadowEnergy + 1);
		hero.Heal(3, hero);
	}
	
	public override void OnTurnEnd ()
	{
		lastTargetedAbility = null;
		lastTargeter = null;
	}
}
