/*
 * Defines a shadow-energy ally with a free, untargeted ability that costs it 1 health to draw a
 * card for its owner. It has Steadfast while its passive abilities work.
 */
using UnityEngine;

public class StardustExtractor : SpecificCard {
	public StardustExtractor() {
	}

	public override void Init () {
		parent.cardName = "Stardust Extractor";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 6;
		parent.usesShadowEnergy = true;
		parent.attackType = AttackTypeEnum.Claw;
	}

  public override int NumberOfAbilityTargets () {
    return 0;
  }

  public override int AbilityCost () {
    return 0;
  }
	
	public override void OnUseAbility () {
	  // The health loss names the card itself as its source.
	  parent.GainHealth(-1, parent);
	  GameModel.Draw(parent.ownerSide);
	}
	
	public override bool CheckHasSteadfast(QuasaRelCard check) {
	  if (check != parent) {
	    return false;
	  }
	  if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
	    return false;
	  }
	  return true;
	}
}
