/*
 * Before each test, a fresh static GameModel is created and card 34 of the Fates set is added to
 * hand; TestAbility asserts nothing.
 */
using SharpUnit;
using GameDataEditor;

public class ErissFateweaver_Test : TestCase {
	private QuasaRelCard testCard;
	public ErissFateweaver_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (34, CardSet.Fates, 0);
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
