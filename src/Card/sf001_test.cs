/// <summary>
/// Before each test, the global GameModel is replaced with a fresh one and Fates card 1 is set as
/// the hero.
/// </summary>
public class sf001_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public sf001_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(1, CardSet.Fates, 0);
		GameModel.SetHero(testCard);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		
	}
}
