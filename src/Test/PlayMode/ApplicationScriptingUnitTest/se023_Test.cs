/*
 * Tests card 23's summoning state and its on-summon attack on enemy resources. Each test starts
 * from a fresh GameModel. The resource tests fill both sides' resource rows, summon the card with
 * AddAlly and then Update an enemy resource so the delayed damage resolves. Whether a resource is
 * destroyed depends on how the two sides' counts compare.
 */
using SharpUnit;

public class se023_Test : TestCase {
	QuasaRelCard testCard;
	public se023_Test() {
	}

	static int CARD_NUMBER = 23;

	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSummon()
	{
		//Return false for summonedAlready as card has not summoned yet
		Assert.AreEqual (false, testCard.summonedAlready);

		//Return true for justSummoned as card was just added to the battlefield
		Assert.AreEqual (true, testCard.justSummoned);
		GameModel.AddAlly (testCard);

		//Return true for justSummoned as turns have not ended
		Assert.AreEqual (true, testCard.justSummoned);
		Assert.AreEqual (false, testCard.summonedAlready);

		//End the turn
		GameModel.EndTurn ();

		Assert.AreEqual (false, testCard.justSummoned);
		Assert.AreEqual (true, testCard.summonedAlready);
	}

	[Test]
	public void TestDestroyResource()
	{
		// Both resource rows start empty in a fresh model.
		Assert.AreEqual (0, GameModel.ResourcesCount ());
		Assert.AreEqual (0, GameModel.EnemyResourcesCount ());

		var r1 = new QuasaRelCard (21, 0);
		GameModel.AddResource (r1);
		var r2 = new QuasaRelCard (21, 0);
		GameModel.AddResource (r2);
		var r3 = new QuasaRelCard (21, 0);
		GameModel.AddResource (r3);

		Assert.AreEqual (3, GameModel.ResourcesCount ());

		var er1 = new QuasaRelCard (21, 1);
		GameModel.AddResource (er1);
		var er2 = new QuasaRelCard (21, 1);
		GameModel.AddResource (er2);
		var er3 = new QuasaRelCard (21, 1);
		GameModel.AddResource (er3);
		var er4 = new QuasaRelCard (21, 1);
		GameModel.AddResource (er4);

		Assert.AreEqual (4, GameModel.EnemyResourcesCount ());

		GameModel.AddAlly (testCard);
		// With 3 own resources against 4 enemy ones the effect fires, and after 3 seconds the
		// enemy row drops from 4 to 3.
		GameModel.GetEnemyResource (0).Update (3.0f);

		Assert.AreEqual (3, GameModel.EnemyResourcesCount ());
	}

	[Test]
	public void TestUnableToDestroyResource()
	{
		Assert.AreEqual (0, GameModel.ResourcesCount ());
		Assert.AreEqual (0, GameModel.EnemyResourcesCount ());

		var r1 = new QuasaRelCard (21, 0);
		GameModel.AddResource (r1);
		var r2 = new QuasaRelCard (21, 0);
		GameModel.AddResource (r2);
		var r3 = new QuasaRelCard (21, 0);
		GameModel.AddResource (r3);
		var r4 = new QuasaRelCard (21, 0);
		GameModel.AddResource (r4);

		Assert.AreEqual (4, GameModel.ResourcesCount ());

		var er1 = new QuasaRelCard (21, 1);
		GameModel.AddResource (er1);
		var er2 = new QuasaRelCard (21, 1);
		GameModel.AddResource (er2);
		var er3 = new QuasaRelCard (21, 1);
		GameModel.AddResource (er3);

		Assert.AreEqual (3, GameModel.EnemyResourcesCount ());

		GameModel.AddAlly (testCard);
		// Here own resources (4) outnumber the enemy's (3), so nothing is destroyed and the count
		// stays at 3.
		GameModel.GetEnemyResource (0).Update (3.0f);

		Assert.AreEqual (3, GameModel.EnemyResourcesCount ());
	}
}
