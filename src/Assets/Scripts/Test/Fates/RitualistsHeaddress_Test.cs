/*
 * Puts card 165 of the Fates set into the hand of a fresh GameModel. TestAbility is empty, so it
 * asserts nothing.
 */
using SharpUnit;

public class RitualistsHeaddress_Test : TestCase {
	private QuasaRelCard testCard;

	public RitualistsHeaddress_Test() : base() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(165, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {
	}
	
	[Test]
	public void TestAbility() {
	}	
}
