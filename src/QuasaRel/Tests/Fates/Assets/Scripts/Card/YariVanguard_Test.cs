/*
 * Before each test the shared static GameModel is replaced and Fates card 64 is put into the hand.
 */
using UnityEngine;
using SharpUnit;

public class YariVanguard_Test : TestCase {

	QuasaRelCard testCard;
	
	public YariVanguard_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(64, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestAbility () {
	}
}
