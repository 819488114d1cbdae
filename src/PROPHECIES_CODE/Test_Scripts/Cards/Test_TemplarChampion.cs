/*
 * SetUp resets the static GameModel and adds card 27 of the Fates set to hand; TestAbility asserts
 * nothing.
 */
using SharpUnit;
using GameDataEditor;

public class TemplarChampion_Test : TestCase {
	private QuasaRelCard testCard;
	public TemplarChampion_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (27, CardSet.Fates, 0);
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
