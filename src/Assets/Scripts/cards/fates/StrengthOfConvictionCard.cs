/*
 * Defines a cost-1 attachment cast on one friendly ally that raises the bearer's attack. OnCast
 * attaches it and recalculates attack so the bonus appears at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class StrengthOfConvictionCard : SpecificCard {

	public StrengthOfConvictionCard () {


	}

	public override void Init () {


		parent.cardName = "Strength of Conviction";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 1;

	}

	public override bool CanCast () {

        return GetTargets().Count > 0;
    }


    public override List<QuasaRelCard> GetTargets () {

        return GetTargets_FriendlyAllies_ForAttachment();
        }

	public override int NumberOfTargets () {
		return 1;
	}

	public override void StartTargeting () {
		targets.Clear ();



		MoveToCastPosition ();

		MoveCameraToPlayer();
	}

	public override void OnCast () {

		targets[0].AttachCard(parent);
	
		// Only attack is recalculated, since this card supplies no health change.
		targets[0].UpdateAttack();
    }

	public override int GetAttackValueChange (QuasaRelCard card) {
		if (card != parent.attachedTo) {
			return 0;
		}

		// The subtype checked belongs to the bearer. A Templar or TwilightTribe bearer gets +2,
		// and any other bearer gets +1.
		if (card.cardSubType == CardSubTypeEnum.Templar || card.cardSubType == CardSubTypeEnum.TwilightTribe) {
			return 2;
		}

		return 1;
	}
}
