/*
 * Defines a warrior ability that can be cast only once the hero has killed an ally during combat;
 * casting sends it to the graveyard and readies the hero again.
 */
using UnityEngine;

public class KillingSpree : SpecificCard {

	public KillingSpree () {}

	public override void Init () {
		parent.cardName = "Killing Spree";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override bool CanCast() {
		return GameModel.gameData.heroKilledAllyDuringCombat;
	}

	public override void OnCast() {
		MoveCastCardToGraveyard();
		
		GameModel.GetHero().MakeReadied();
	}
}
