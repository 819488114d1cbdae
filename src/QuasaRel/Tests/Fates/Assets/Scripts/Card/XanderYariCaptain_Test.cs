/*
 * Before each test the shared static GameModel is replaced and Fates card 70 is put into the hand.
 */
using UnityEngine;
using SharpUnit;

public class XanderYariCaptain_Test : TestCase {

	QuasaRelCard testCard;
	
	public XanderYariCaptain_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(70, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestAbility () {
	}
}
