/*
 * Sets up a hero whose 4-cost ability poisons and disables each non-immune enemy ally. Until the
 * end of this turn, it also makes this side's Hunter allies cost 1 less.
 */
using UnityEngine;

public class Skervox : SpecificCard
{

	bool usedAbility;

	public override void Init() {
		parent.cardName = "Skervox";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost() {
		return 4;
	}

	public override bool CanUseAbility() {
		return true;
	}

	public override void OnUseAbility() {


		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {

			QuasaRelCard card = GameModel.GetEnemyAlly(i);

			if (card.cardScript.IsImmuneToShadowAbilities()) {
				continue;
			}

			card.Poison(parent); // even if already poisoned
			card.Disable(1); // even if already disabled
		}

		usedAbility = true;
	}

	/// <summary>
	/// The discount starts when the ability is used and ends when OnTurnEnd clears the flag.
	/// </summary>
	public override int GetSummoningCostIncrease(QuasaRelCard card) {
		if (!usedAbility) {
			return 0;
		}

		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}

		// Compares the whole flag value, so a card marked Shadow | Hunter gets no discount.
		if (card.usableBy != UsableBy.Hunter) {
			return 0;
		}

		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}

		return -1;
	}

	public override void OnTurnEnd() {
		usedAbility = false;
	}
}
