/*
 * Defines a Valnotec ally that is a protector only while its passive abilities work and every ally
 * on its owner's side is Valnotec.
 */
using UnityEngine;

public class Griptooth : SpecificCard {
	public Griptooth() {
	}

	public override void Init () {
	  parent.cardName = "Griptooth";
	  parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 5;
		parent.attack = 2;
		parent.maxHealth = 6;
	  parent.attackType = AttackTypeEnum.Claw;
	}

	public override bool CanCast () {
		return CanCastOnlyOneAlly();
	}

	public override bool CheckIsProtector(QuasaRelCard check) {
	  if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
	    return false;
	  }
	  if (check != parent) {
	    return false;
	  }
	  int numAllies = GameModel.AlliesCount(check.ownerSide);
	  // A single non-Valnotec ally on the owner's side, checked by subtype, switches protection
	  // off.
	  for (int i = 0; i < numAllies; i++) {
	    if(GameModel.GetAlly(check.ownerSide, i).cardSubType != CardSubTypeEnum.Valnotec) {
	      return false;
	    }
	  }
	  return true;
	}
}
