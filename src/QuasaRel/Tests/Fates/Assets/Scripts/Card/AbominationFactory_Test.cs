/*
 * Each test starts on a new static GameModel, so no state carries over, with Fates card 71 already
 * in hand.
 */
using UnityEngine;
using SharpUnit;

public class AbominationFactory_Test : TestCase {

	QuasaRelCard testCard;
	
	public AbominationFactory_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(71, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestAbility () {
	}
}
