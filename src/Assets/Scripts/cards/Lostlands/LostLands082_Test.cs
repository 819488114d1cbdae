/*
 * Before each test, SetUp swaps the shared static GameModel.model for a new GameModel, then builds
 * testCard as QuasaRelCard(82, CardSet.Lands).
 */
using SharpUnit;

public class LostLands082_Test : TestCase
{
	private QuasaRelCard testCard;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(82, CardSet.Lands);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestAbility()
	{
		
	}
}
