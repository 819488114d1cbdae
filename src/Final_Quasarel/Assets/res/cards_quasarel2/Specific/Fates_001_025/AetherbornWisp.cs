/*
 * Sets up a 2/4 electric ally that grows each time a card is discarded from hand, but only while
 * passive abilities are allowed for it.
 */
using UnityEngine;
using SharpUnit;

public class AetherbornWisp : SpecificCard
{
	
	public override void Init() {
		parent.cardName = "Aetherborn Wisp";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Electric;
	}



	public override void OnDiscardFromHand(int side, QuasaRelCard discardedCard) {

		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}

		// Only grows while alive. Each discard adds 1 base attack and 1 health, so the starting
		// 2/4 becomes 3 attack and 1 more health.
		if (parent.curHealth > 0) {
			parent.GainBaseAttack(1);
			parent.GainHealth(1);
		}		
	}


}
