/*
 * Tests card 33 of the Fates set, summoned with targets and without. SetUp resets the static
 * GameModel and builds the card; each test adds it to hand. The targeted test expects the enemy
 * ally to reach the graveyard, the own ally to have attack 3 and the hero to stay at 30 health.
 */
using SharpUnit;
using GameDataEditor;

public class ThunderstrikeConstruct_Test : TestCase {
	private QuasaRelCard testCard;
	public ThunderstrikeConstruct_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (33, CardSet.Fates, 0);
	}
	
	override public void TearDown()
	{
	}

	[Test]
	public void TestDamageSourcedToAlly()
	{
		GameModel.AddHand(testCard);
		QuasaRelCard hero = new QuasaRelCard (1, 0);
		GameModel.SetHero (hero);
		QuasaRelCard enemyHero = new QuasaRelCard (10, 1);
		GameModel.SetHero (enemyHero);
		QuasaRelCard enemyHomunculus = new QuasaRelCard (41, 1);
		GameModel.AddAlly (enemyHomunculus);
		QuasaRelCard ally = new QuasaRelCard (10, CardSet.Prophecies, 0);
		GameModel.AddAlly (ally);
		GameModel.Cast (testCard);
		// Targets are set in this order, the enemy ally and then the own ally, after Cast and
		// before OnCast, which is called directly.
		testCard.SetTarget (enemyHomunculus);
		testCard.SetTarget (ally);
		testCard.OnCast ();
		// The asserts read health, attack and graveyard only after both Update(10) and
		// RefreshStatus have run.
		GameModel.Update (10);
		GameModel.RefreshStatus ();
		Assert.True (GameModel.AlliesContains (testCard));
		Assert.AreEqual (3, testCard.curHealth);
		Assert.AreEqual(3, ally.attack);
		Assert.AreEqual(30, hero.curHealth);
		Assert.True (GameModel.GraveyardContains (enemyHomunculus));
	}

	[Test]
	public void TestCanSummonWithNoTarget()
	{
		GameModel.AddHand(testCard);
		QuasaRelCard hero = new QuasaRelCard (1, 0);
		GameModel.SetHero (hero);
		QuasaRelCard enemyHero = new QuasaRelCard (10, 1);
		GameModel.SetHero (enemyHero);
		// With no allies on either side, CanCast must still be true, and the card must stay among
		// allies after Cast and OnCast.
		Assert.True (testCard.CanCast ());
		GameModel.Cast (testCard);
		testCard.OnCast ();
		Assert.True (GameModel.AlliesContains (testCard));
	}
}
