/*
 * Resets the static GameModel before each test and puts card 29 of the Fates set into hand; the
 * test body asserts nothing.
 */
using SharpUnit;
using GameDataEditor;

public class AvengerOfTheFallen_Test : TestCase {
	private QuasaRelCard testCard;
	public AvengerOfTheFallen_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (29, CardSet.Fates, 0);
		GameModel.AddHand (testCard);
	}
	
	override public void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
	}
}
