/*
 * Defines an ability card that finds the ally with the highest current health across both sides
 * and deals it 99 damage, with the hero as the source. The card then moves to the graveyard. It
 * can be cast only while AlliesCount reports at least one ally.
 */
using UnityEngine;

public class BiggerTheyAreCard : SpecificCard {

	public BiggerTheyAreCard () {


	}

	public override void Init () {


		parent.cardName = "The Bigger They Are";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 4;

	}

	public override bool CanCast () {

		return GameModel.AlliesCount () > 0;
	}

	public override void OnCast () {


		QuasaRelCard max = null;
		int maxHealth = -999;

		// Friendly allies are scanned before enemy allies, and the comparison is strict. A tie
		// therefore keeps the earlier card, so a friendly ally wins a tie against an enemy ally.
		for (int i = 0; i < GameModel.AlliesCount(); i ++) {
			QuasaRelCard c = GameModel.GetAlly (i);
			if (c.curHealth > maxHealth) {
				max = c;
				maxHealth = c.curHealth;
			}
		}

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i ++) {
			QuasaRelCard c = GameModel.GetEnemyAlly (i);
			if (c.curHealth > maxHealth) {
				max = c;
				maxHealth = c.curHealth;
			}
		}

		// max stays null only if no scanned ally has health above -999; the card still goes to the
		// graveyard in that case.
		if (max != null) {
			max.Damage (99, 0.5f, GameModel.GetHero());
		}




		MoveCastCardToGraveyard ();

	}

}
