/*
 * Defines an ability that returns one ally in play to its original owner's hand, after which that
 * owner draws two cards. GetTargets lists allies on both sides whose original owner has room in
 * hand. It skips enemy allies that have steadfast or that refuse targeting by this card, and
 * CanCast needs at least one target. OnCast checks steadfast again before moving anything, and the
 * cast card goes to the graveyard either way.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadLessTraveledCard : SpecificCard {

	public RoadLessTraveledCard () {


	}

	public override void Init () {


		parent.cardName = "Road Less Traveled";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;

	}

	public override int NumberOfTargets () {
		return 1;
	}

	public override bool CanCast () {

		if (GetTargets().Count > 0) {
			return true;
		}

		return false;
	}

	public override List<QuasaRelCard> GetTargets ()
	{
		List<QuasaRelCard> targets = new List<QuasaRelCard>();

		QuasaRelCard target;
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			target = GameModel.GetAlly (i);
			if (target.originalOwner == parent.ownerSide) {
				// Subtracting 1 lets the caster's own allies qualify with one more card in hand.
				// With a max of 7, a hand of 7 gives 6 < 7 and passes, while other owners must
				// hold fewer than 7.
				if (GameModel.HandCount () - 1 < GameModel.MaxHandSize ()) {
					targets.Add (target);
				}
			} else {
				if (GameModel.HandCount (target.originalOwner) < GameModel.MaxHandSize (target.originalOwner)) {
					targets.Add (target);
				}
			}
		}

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			target = GameModel.GetEnemyAlly (i);
			// Steadfast enemy allies are skipped before the ownership checks. Friendly allies are
			// not checked for steadfast or CanBeTargetedBy here.
			if (GameModel.CheckHasSteadfast (target)) {
				continue;
			}
			if (target.originalOwner == parent.ownerSide) {
				if (target.CanBeTargetedBy(parent) && GameModel.HandCount (target.originalOwner) - 1 < GameModel.MaxHandSize (target.originalOwner)) {
					targets.Add (target);
				}
			} else {
				if (target.CanBeTargetedBy(parent) && GameModel.HandCount (target.originalOwner) < GameModel.MaxHandSize (target.originalOwner)) {
					targets.Add (target);
				}
			}
		}

		return targets;

	}

	public override void StartTargeting () {
		targets.Clear ();

		MoveToCastPosition ();

		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
	}
		

	public override void OnCast () {
		BlockInput (1);

		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		int numberOfCards = 2;

		// Steadfast may have been gained after targeting. In that case the ally stays, nobody
		// draws, and the card is still sent to the graveyard.
		if (!GameModel.CheckHasSteadfast (targets [0])) {
			GameModel.RemoveAlly (targets [0]);
			// The previous side is kept for ResetCard, and ownerSide is restored to originalOwner
			// before AddHand. The two draws below then go to that restored side.
			int oldOwner = targets [0].ownerSide;
			targets [0].ownerSide = targets [0].originalOwner;
			GameModel.AddHand (targets [0]);
			targets [0].ResetCard (true, oldOwner);


			for (int i = 0; i < numberOfCards; i ++) {
				GameModel.Draw (targets [0].ownerSide);
			}
		}


		MoveCastCardToGraveyard ();

		BlockInput (1);
	}
}
