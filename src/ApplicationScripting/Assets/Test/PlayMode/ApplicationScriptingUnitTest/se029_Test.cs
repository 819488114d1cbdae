/*
 * Checks that card 29 allies can never be picked as attack targets: two of them sit on side 0,
 * side 1 acts, and GetAttackTargets must return nothing until heroes exist, then exactly one
 * target.
 */
using SharpUnit;

public class se029_Test : TestCase {
	QuasaRelCard testCard;
	public se029_Test() {
	}

	static int CARD_NUMBER = 29;

	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestCantBeAttacked()
	{
		Assert.AreEqual(0, GameModel.GetAttackTargets(null, false).Count);
		var ally2 = new QuasaRelCard (29, 1);
		GameModel.AddAlly (testCard);
		GameModel.AddAlly (ally2);
		// Making side 1 current makes the query look at side 0's board, where both card 29 allies
		// sit.
		GameModel.SetCurSide (1);

		//verify that we can't attack any target
		var targets = GameModel.GetAttackTargets (null, false);
		Assert.AreEqual (0, targets.Count);

		//Verify that at least the hero can be attacked
		var hero = new QuasaRelCard(1, 0);
		GameModel.SetHero (hero);
		var enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero (enemyHero);

		var newTargets = GameModel.GetAttackTargets (null, false);
		Assert.AreEqual (1, newTargets.Count);
	}

}
