/*
 * Defines an ally that, while its passives are usable, attacks past stealth on enemy targets and
 * past protectors. Both checks answer true only when this card is the one attacking.
 */
using UnityEngine;

public class ValnotecPredatorCard : SpecificCard {
	public ValnotecPredatorCard() : base() {
	}

	public override void Init() {
		parent.cardName = "Valnotec Predator";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 4;
	}

	public override bool IgnoresStealth(QuasaRelCard target, QuasaRelCard attacker) {
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return false; }

		// Only this card as attacker, aiming at a target on the other side, gets true; other
		// attackers and friendly targets get false.
		if (attacker != parent) { return false; }
		if (target.ownerSide == parent.ownerSide) { return false; } // Ignore allies is a different ability

		return true;
	}

	public override bool IgnoresProtector(QuasaRelCard card) {
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return false; }

		if (card != parent) { return false; }
	
		return true;
	}
}
