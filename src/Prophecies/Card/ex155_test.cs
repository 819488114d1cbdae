/// <summary>
/// Before each test, the global GameModel is replaced with a fresh one and Prophecies card 155 is
/// added to the hand.
/// </summary>
public class ex155_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex155_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(155, CardSet.Prophecies, 0);
		GameModel.AddHand(testCard);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		
	}
}
