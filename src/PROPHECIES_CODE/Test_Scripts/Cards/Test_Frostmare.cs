/*
 * Checks how card 38's summoning cost, as GameModel reports it, changes with the board, starting
 * from a fresh static model each test.
 */
using SharpUnit;
using GameDataEditor;

public class Frostmare_Test : TestCase {
	private QuasaRelCard testCard;
	public Frostmare_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (38, CardSet.Fates, 0);
		GameModel.AddHand (testCard);
	}
	
	override public void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		Assert.AreEqual (2, GameModel.GetSummoningCost (testCard));
		// With no allies the cost is 2; adding this one ally, card 21, brings it down to 0.
		GameModel.AddAlly (new QuasaRelCard (21, 1));
		Assert.AreEqual (0, GameModel.GetSummoningCost (testCard));
	}
}
