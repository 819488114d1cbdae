/*
 * Before each test, SetUp swaps the shared static GameModel.model for a new GameModel, then builds
 * testCard as QuasaRelCard(94, CardSet.Lands).
 */
using SharpUnit;

public class LostLands094_Test : TestCase
{
	private QuasaRelCard testCard;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(94, CardSet.Lands);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestAbility()
	{
		
	}
}
