/*
 * Before each test the shared static GameModel is replaced and Fates card 62 is put into the hand.
 */
using UnityEngine;
using SharpUnit;

public class CrownOfAges_Test : TestCase {

	QuasaRelCard testCard;
	
	public CrownOfAges_Test() {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(62, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestAbility () {
	}
}
