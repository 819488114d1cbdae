/*
 * Sets up a hero whose 3-cost ability lasts until the next turn start. During that time, whenever
 * this hero fights a card from the other side, that card takes 2 magic damage as combat begins,
 * unless it is immune.
 */
using UnityEngine;
using SharpUnit;

public class ThrebinTheRighteous : SpecificCard
{

	bool usedAbility;

	public override void Init() {
		parent.cardName = "Threbin the Righteous";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human | UsableBy.Priest;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 26;
		parent.usesShadowEnergy = true;
	}


	public override int AbilityCost() {
		return 3;
	}

	public override bool CanUseAbility() {
		return true;
	}

	public override void OnUseAbility() {
		usedAbility = true;
	}

	public override void OnTurnStart() {
		usedAbility = false;
	}


	public override void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target) {
		if (!usedAbility) {
			return;
		}

		// Only fights where this hero is the attacker or the target are affected.
		if (attacker != parent && target != parent) {
			return;
		}

		// A fight between two cards of the same side gets no damage.
		if (attacker.ownerSide == target.ownerSide) {
			return;
		}


		// The damage goes to whichever card in the fight is not this hero.
		if (attacker == parent) {
			if (!target.cardScript.IsImmuneToShadowAbilities()) {
				target.Damage(2, 0, parent, false, false, AttackTypeEnum.Magic);
			}
		} else {
			if (!attacker.cardScript.IsImmuneToShadowAbilities()) {
				attacker.Damage(2, 0, parent, false, false, AttackTypeEnum.Magic);
			}
		}


	}

}
