/*
 * Before each test the shared static GameModel is replaced and Fates card 67 is put into the hand.
 */
using UnityEngine;
using SharpUnit;

public class YariBladedancer_Test : TestCase {

	QuasaRelCard testCard;
	
	public YariBladedancer_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(67, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestAbility () {
	}
}
