/*
 * Defines an attachment ability cast on one friendly ally that gives the bearer +4 attack and +4
 * health. The bearer also gains steadfast and resists opposing attachments while exactly one copy
 * with this card's number, set and owner side is attached among all allies on both sides. OnCast
 * attaches the card and then recalculates the target's stats so the bonuses show at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExaltationCard : SpecificCard {

	public ExaltationCard () {


	}

	public override void Init () {


		parent.cardName = "Exaltation";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 5;

	}

	public override int NumberOfTargets () {
		return 1;
	}

	public override bool CanCast () {

		if (GetTargets().Count == 0) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// Counts cards matching this card's number, set and owner side that are attached to any ally
	/// on either side. It returns true only for a count of exactly one, so two attached copies
	/// switch off each other's protection, and a count of zero gives false.
	/// </summary>
	bool ControlOnlyOneExaltation () {
		int count = 0;

		for (int i = 0; i < GameModel.AlliesCount(); i ++) {
			QuasaRelCard c = GameModel.GetAlly (i);
			for (int curAttachIndex = 0; curAttachIndex < c.attachedCards.Count; curAttachIndex ++) {
				QuasaRelCard attached = c.attachedCards [curAttachIndex];
				if (attached.cardNumber == parent.cardNumber &&
					attached.cardSet == parent.cardSet &&
					attached.ownerSide == parent.ownerSide) {
					count ++;
				}
			}
		}

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i ++) {
			QuasaRelCard c = GameModel.GetEnemyAlly (i);
			for (int curAttachIndex = 0; curAttachIndex < c.attachedCards.Count; curAttachIndex ++) {
				QuasaRelCard attached = c.attachedCards [curAttachIndex];
				if (attached.cardNumber == parent.cardNumber &&
					attached.cardSet == parent.cardSet &&
					attached.ownerSide == parent.ownerSide) {
					count ++;
				}
			}
		}

		return count == 1;
	}

	public override List<QuasaRelCard> GetTargets () {
		return GetTargets_FriendlyAllies_ForAttachment ();
	}
		

	public override void StartTargeting () {
		targets.Clear ();

		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}



	public override void OnCast () {

		targets [0].AttachCard (parent);
	
		// The recalculation runs after AttachCard so that GetAttackValueChange and
		// GetHealthValueChange see the new attachedTo and add their +4.
		targets [0].UpdateAttack ();
		targets [0].UpdateHealth ();
	}

	public override int GetHealthValueChange (QuasaRelCard card) {
		if (card != parent.attachedTo) {
			return 0;
		}

		return 4;
	}

	public override int GetAttackValueChange (QuasaRelCard card) {
		if (card != parent.attachedTo) {
			return 0;
		}

		return 4;
	}

	/// <summary>
	/// Steadfast applies only to the bearer, and only while the single-copy count holds.
	/// </summary>
	public override bool CheckHasSteadfast (QuasaRelCard check) {
		if (check != parent.attachedTo) {
			return false;
		}

		if (!ControlOnlyOneExaltation ()) {
			return false;
		}
		return true;
	}


	/// <summary>
	/// Returns false only when the targeter comes from the other side, cardBeingTargeted is an
	/// attachment ability, and exactly one copy is attached. Effects without a targeter and
	/// targeters on the same side always pass.
	/// </summary>
	public override bool CanBeTargeted (QuasaRelCard cardBeingTargeted, QuasaRelCard targeter) {
		if (targeter == null) {
			return true;
		}

		if (targeter.ownerSide == parent.ownerSide) {
			return true;
		}

		if (cardBeingTargeted.cardType != CardTypeEnum.Ability ||
			cardBeingTargeted.cardSubType != CardSubTypeEnum.Attachment) {
			return true; //this only applies to other attachments
		}

		if (!ControlOnlyOneExaltation ()) {
			return true;
		}

		return false;
    }



}
