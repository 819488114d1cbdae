/*
 * Defines a Valnotec ally that, once in play with passive abilities working, attacks the enemy
 * ally with the lowest current health if both sides allow the fight.
 */
using UnityEngine;

public class Riphide : SpecificCard {
	public Riphide() {
	}

	public override void Init () {
	  parent.cardName = "Riphide";
	  parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 7;
		parent.attack = 5;
		parent.maxHealth = 6;
	  parent.attackType = AttackTypeEnum.Claw;
	}

	public override bool CanCast () {
	  return CanCastOnlyOneAlly();
	}

	public override void OnCast () {
	  QuasaRelCard lowestHealth = null;
	  int lowestCost = 999;
	  
	  GameModel.AddAlly(parent);
	  
	  if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
	    return;
	  }
	  
	  for (int i = 0; i < GameModel.EnemyAlliesCount(null); i++) {
	    QuasaRelCard e = GameModel.GetEnemyAlly(i, null);
	    // The strict comparison keeps the earliest ally on ties. Starting from 999, any health
	    // below 999 can be chosen.
	    if (e.curHealth < lowestCost) {
	      lowestHealth = e;
	      lowestCost = e.curHealth;
	    }
	  }
	  // The shadow-energy flag is saved before the attack and restored after it, so the free
	  // attack leaves it as it was.
	  bool prevCanUseShadowEnergy = GameModel.gameData.usedShadowEnergy;
	  if (lowestHealth != null &&
	      parent.CanAttack(false) && 
	      lowestHealth.CanBeAttackedBy(parent, false)) {
	    GameModel.Attack(parent, lowestHealth, false);
	  }
	  GameModel.gameData.usedShadowEnergy = prevCanUseShadowEnergy;
	}
}
