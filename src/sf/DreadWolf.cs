/*
 * Sets up a Valnotec ally with Haste whose passive ability raises its own base attack after its
 * attacks deal damage.
 */
using UnityEngine;

public class DreadWolf : SpecificCard {
	public DreadWolf() {
	}

	public override void Init () {
	  parent.cardName = "Dread Wolf";
	  parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 3;
		parent.attack = 1;
		parent.maxHealth = 4;
	  parent.attackType = AttackTypeEnum.Claw;
	  parent.keywords |= KeywordAbilities.Haste;
	}
	
	public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target) {
	  if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
	    return;
	  }
	  // OnAttackDamage also reports other cards' attacks, so only hits made by this card count,
	  // and each one adds 1 base attack.
	  if (attacker == parent) {
	    parent.GainBaseAttack(1);
	  }
	}
}
