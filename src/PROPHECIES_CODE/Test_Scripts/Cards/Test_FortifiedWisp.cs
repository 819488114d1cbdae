/*
 * SetUp replaces the static GameModel and puts card 32 of the Fates set into hand; TestAbility
 * makes no checks.
 */
using SharpUnit;
using GameDataEditor;

public class FortifiedWisp_Test : TestCase {
	private QuasaRelCard testCard;
	public FortifiedWisp_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (32, CardSet.Fates, 0);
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
