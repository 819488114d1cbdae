/*
 * Implements an attachment that gives a friendly Valnotec ally +3 attack and Ambush. Casting calls
 * RemoveAttachCards on the target, then attaches this card and refreshes its attack. GetTargets
 * leaves out allies that already carry a copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class ValnotecResilience : SpecificCard {
	public ValnotecResilience() {
	}

	public override void Init () {
	  parent.cardName = "Valnotec Resilience";
	  parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 4;
	}

	public override bool CanCast () {
		return GetTargets().Count > 0;
	}

	public override void OnCast () {
		targets[0].RemoveAttachCards();
		targets[0].AttachCard(parent);
		parent.attachedTo = targets[0];
		targets[0].UpdateAttack();
	}

	public override int NumberOfTargets () {
		return 1;
	}

	public override List<QuasaRelCard> GetTargets () {
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			bool found = false;
			QuasaRelCard c = GameModel.GetAlly(i);
			// Copies are matched by card number and set rather than by reference, so any copy on
			// the ally excludes it.
			for (int j = 0; j < c.attachedCards.Count; j++) {
			  if (c.attachedCards[j].cardNumber == parent.cardNumber &&
			      c.attachedCards[j].cardSet == parent.cardSet) {
			    found = true;
			  }
			}

			if (!found && c.CanBeTargetedBy(null) &&
			    c.cardSubType == CardSubTypeEnum.Valnotec) {
				ret.Add(c);
			}
		}
		return ret;
	}

	public override void StartTargeting () {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	/// <summary>
	/// The +3 applies only to the host. The UpdateAttack call in OnCast makes it visible at once.
	/// </summary>
	public override int GetAttackValueChange(QuasaRelCard card) {
	  if (card != parent.attachedTo) {
	    return 0;
	  }
	  return 3;
	}
	
	/// <summary>
	/// Unparents the card's object and removes it from the host's attachedCards. The card is
	/// destroyed unless dontKill is set.
	/// </summary>
	public override void Detatch(bool dontKill, bool parentLeftPlay) {
	  targets.Clear();
		if (parent.gameObject) {
			parent.gameObject.transform.parent = null;
		}

	  QuasaRelCard attachedTo = parent.attachedTo;
	  attachedTo.attachedCards.Remove(parent);
	  
	  if (!dontKill) {
			parent.DestroyCard();
	  }
	}
	
	/// <summary>
	/// Ambush is granted to the host, not to this card.
	/// </summary>
	public override bool CheckHasAmbush(QuasaRelCard check) {
	  if (check != parent.attachedTo) {
	    return false;
	  }
	  return true;
	}
}
