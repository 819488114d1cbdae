/*
 * Defines a common Ability card that no side can use, costing 1 with no subtype, plus a test case
 * whose setup assigns a fresh GameModel and builds card 13 of the Lands set.
 */
using UnityEngine;
using SharpUnit;

public class LostLands013Card : SpecificCard {
    public LostLands013Card(){
	}
	public override void Init() {
		parent.cardName = "Lost Lands 013";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Unusable;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 1;
	}
}

public class LostLands013CardTest: TestCase {
	private QuasaRelCard testCard;
	public LostLands013CardTest(): base() { } //nothing to set up
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard (13, CardSet.Lands, 0);
	}
	public override void TearDown() { }
	
	[Test]
	public void TestAbility() {
	}
}
