/*
 * Tests card 27 as a protector that redirects attacks. SetUp builds a fresh GameModel with a hero
 * and one card 21 ally on each side. With side 1 current, the plain target list is side 0's hero,
 * then its ally. Adding protectors to side 0 takes that ally out of the list while the hero stays
 * targetable.
 */
using SharpUnit;

public class se027_Test : TestCase {
	QuasaRelCard testCard;
	QuasaRelCard hero;
	QuasaRelCard enemyHero;
	QuasaRelCard ally;
	QuasaRelCard enemyAlly;
	public se027_Test() {
	}

	static int CARD_NUMBER = 27;

	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);

		hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);

		enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

		ally = new QuasaRelCard(21, 0);
		GameModel.AddAlly (ally);

		enemyAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly (enemyAlly);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() 
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOneProtector()
	{
		GameModel.SetCurSide (1);


		// Called with no arguments, unlike the (null, false) form used in other tests.
		var targets = GameModel.GetAttackTargets ();
		Assert.AreEqual (2, targets.Count);
		Assert.True (targets [0] == hero);
		Assert.True (targets [1] == ally);

		//add protector and check we only attack related unit
		GameModel.AddAlly (testCard);

		GameModel.SetCurSide (1);
		var targetsWithProtector = GameModel.GetAttackTargets ();
		// With a protector present the plain ally drops out but the hero stays, so the count is
		// still 2.
		Assert.AreEqual (2, targetsWithProtector.Count);
		Assert.True (targetsWithProtector [0] == hero);
		Assert.True (targetsWithProtector [1] == testCard);

		//remove protector and check we can attack normal unit again
		GameModel.RemoveAlly (testCard);
		GameModel.Update (1.0f); //move remove from board to true remove
		var targetsWithoutProtector = GameModel.GetAttackTargets ();
		Assert.AreEqual (2, targetsWithoutProtector.Count);
		Assert.True (targetsWithoutProtector [0] == hero);
		Assert.True (targetsWithoutProtector [1] == ally);
	}

	[Test]
	public void TestManyProtectors()
	{
		GameModel.SetCurSide (1);

		var targets = GameModel.GetAttackTargets ();
		Assert.AreEqual (2, targets.Count);
		Assert.True (targets [0] == hero);
		Assert.True (targets [1] == ally);

		//add protector and check we only attack related unit
		GameModel.AddAlly (testCard);

		var testCard2 = new QuasaRelCard (CARD_NUMBER, 0);
		GameModel.AddAlly (testCard2);

		GameModel.SetCurSide (1);
		var targetsWithTwoProtector = GameModel.GetAttackTargets ();
		// Every protector is listed after the hero, in the order added, and the plain ally still
		// is not, giving 3.
		Assert.AreEqual (3, targetsWithTwoProtector.Count);
		Assert.True (targetsWithTwoProtector [0] == hero);
		Assert.True (targetsWithTwoProtector [1] == testCard);
		Assert.True (targetsWithTwoProtector [2] == testCard2);
	}
}
