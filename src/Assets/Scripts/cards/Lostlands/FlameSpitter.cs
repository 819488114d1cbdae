/*
 * When this ally fights a card of the other side, whether attacking or being attacked, it deals 1
 * fire damage to that card if its passive abilities are usable.
 */
using UnityEngine;
using SharpUnit;

public class FlameSpitter : SpecificCard {
	public FlameSpitter(){
	}
	public override void Init() {
		parent.cardName = "Flame Spitter";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Fire;
	}
	public override void OnEnterCombat(QuasaRelCard attacker, QuasaRelCard target) {
		if(attacker != parent && target != parent) {
			return;
		}
		if(target.ownerSide == attacker.ownerSide) {
			return;
		}
		// Start from the attacker and switch to the target when this card is the attacker, so
		// other is always the opposing card.
		QuasaRelCard other = attacker;
		if(other == parent) {
			other = target;
		}
		if(!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		other.Damage (1, 0.0f, parent, false, false, AttackTypeEnum.Fire);
	}
}

public class FlameSpitterTest: TestCase {
	private QuasaRelCard testCard;
	public FlameSpitterTest(): base() { } //nothing to set up
	public override void SetUp() {
		GameModel.model = new GameModel();
		// Builds card 16 of the Lands set for the test.
		testCard = new QuasaRelCard (16, CardSet.Lands, 0);
	}
	public override void TearDown() { }
	
	[Test]
	public void TestAbility() {
	}
}
