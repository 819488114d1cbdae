/*
 * Defines an ally that comes back whenever it is discarded into the graveyard. It returns to the
 * given side's board without a summon, one point weaker each time.
 */
using UnityEngine;

public class Reactorary : SpecificCard {
	public Reactorary() {
	}

	public override void Init () {
	  parent.cardName = "Reactorary";
	  parent.rarity = RarityEnum.Uncommon;
	  parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 3;
		parent.attack = 4;
		parent.maxHealth = 3;
	  parent.attackType = AttackTypeEnum.Claw;
	}

	public override void AfterDiscardedFromAnywhere(int side) {
	  if (GameModel.GraveyardContains(parent)) {
	    GameModel.RemoveGraveyard(parent, true);
			parent.summonedAlready = true;
			parent.ownerSide = side;
			GameModel.AddAllyWithoutSummoning(parent);
			// Each return costs 1 base attack and 1 health, applied before the displayed values
			// are refreshed.
			parent.GainBaseAttack(-1);
	    parent.GainHealth(-1);
			parent.UpdateAttack();
			parent.UpdateHealth();
		}
	}
	
}
