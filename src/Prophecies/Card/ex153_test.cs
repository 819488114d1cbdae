/// <summary>
/// Before each test, the global GameModel is replaced with a fresh one and Prophecies card 153 is
/// set as the hero.
/// </summary>
public class ex153_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex153_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(153, CardSet.Prophecies, 0);
		GameModel.SetHero(testCard);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
	}
}
