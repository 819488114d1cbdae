/*
 * Defines an ability that hits one artifact or support item with 99 damage. GetTargets gathers
 * qualifying items from the enemy side first and then from the caster's side, and CanCast needs at
 * least one. After the hit, the cast card moves to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaymehtsRetributionCard : SpecificCard {

	public SaymehtsRetributionCard () {


	}

	public override void Init () {


		parent.cardName = "Saymeht's Retribution";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;

	}

	public override int NumberOfTargets () {
		return 1;
	}

	public override List<QuasaRelCard> GetTargets ()
	{
		// This local list shadows the inherited targets field, which holds the chosen item that
		// OnCast reads.
		List<QuasaRelCard> targets = new List<QuasaRelCard>();

		QuasaRelCard target = new QuasaRelCard();
		for (int i = 0; i < GameModel.EnemyItemsCount(null); i++) {
			target = GameModel.GetEnemyItem (i);
			if (target.cardSubType == CardSubTypeEnum.Artifact || target.cardSubType == CardSubTypeEnum.Support) {
				targets.Add (target);
			}
		}

		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			target = GameModel.GetItem (i);
			if (target.cardSubType == CardSubTypeEnum.Artifact || target.cardSubType == CardSubTypeEnum.Support) {
				targets.Add (target);
			}
		}
	
		return targets;

	}

	public override void StartTargeting () {
		MoveToCastPosition ();
		targets.Clear ();

		CameraControl.MoveCamera (CameraControl.CameraPosition.All);
	}

	public override bool CanCast () {

		return GetTargets ().Count > 0;
	}

	public override void OnCast () {
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		// Only targets[0] is hit, matching NumberOfTargets returning 1.
		targets [0].Damage (99);

		MoveCastCardToGraveyard ();
	}
}
