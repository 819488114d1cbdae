/*
 * Before each test, a fresh static GameModel is created and card 36 of the Fates set goes into
 * hand.
 */
using SharpUnit;
using GameDataEditor;

public class PlightbredRunt_Test : TestCase {
	private QuasaRelCard testCard;
	public PlightbredRunt_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (36, CardSet.Fates, 0);
		GameModel.AddHand (testCard);
	}
	
	override public void TearDown()
	{
	}

}
