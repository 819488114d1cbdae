/*
 * Defines a Yari-subtype protector ally that gains +1 attack and +1 health for each other living
 * ally on its side numbered 38 in the Prophecies set.
 */
using UnityEngine;

public class YariSpearman : SpecificCard {

	public YariSpearman () {}

	public override void Init () {
		parent.cardName = "Yari Spearman";

		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Yari;

		parent.castCost = 3;

		parent.attack = 1;
		parent.maxHealth = 4;

		parent.keywords = KeywordAbilities.Protector;
	}

	public override int GetAttackValueChange(QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (card != parent) {
			return 0;
		}
		
		int amt = 0;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); ++i) {
			QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
			// For example, two such living allies besides this one give +2; dead ones or ones at 0
			// health add nothing.
			if (ally.IsCardNumber(38, CardSet.Prophecies) && ally != parent && ally.curHealth > 0) {
				++amt;
			}
		}
		return amt;
	}

	public override int GetHealthValueChange(QuasaRelCard card) {
		// The health bonus always equals the attack bonus.
		return GetAttackValueChange(card);
	}
}
