/*
 * Tests how much health card 28 of the Fates set loses when it fights a hero whose weapon attack
 * has been raised. SetUp resets the static GameModel and builds the card. The test adds the card
 * as an ally itself.
 */
using SharpUnit;
using GameDataEditor;

public class ViskaScarletBlade_Test : TestCase {
	private QuasaRelCard testCard;
	public ViskaScarletBlade_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (28, CardSet.Fates, 0);
	}
	
	override public void TearDown()
	{
	}

	[Test]
	public void TestWithIncreasedDamage()
	{
		QuasaRelCard hero = new QuasaRelCard (1, 0);
		GameModel.SetHero (hero);
		QuasaRelCard enemyHero = new QuasaRelCard (1, 1);
		GameModel.SetHero (enemyHero);
		GameModel.AddAlly (testCard);
		GameModel.SetCurSide (1);
		QuasaRelCard caladBolg = new QuasaRelCard (190, CardSet.Fates, 1);
		GameModel.AddItem (caladBolg);
		// Card 190 starts at attack 2, and adding card 100 as an ally raises it to 3.
		Assert.AreEqual (2, caladBolg.attack);
		QuasaRelCard ragas = new QuasaRelCard (100, CardSet.Fates, 1);
		GameModel.AddAlly (ragas);
		Assert.AreEqual (3, caladBolg.attack);
		GameModel.Attack (enemyHero, testCard);
		testCard.Update (5);
		// Although the weapon's attack is 3, the card loses only 1 health from this attack, and
		// after it attacks back it is at maxHealth minus 2.
		Assert.AreEqual (testCard.maxHealth-1, testCard.curHealth);
		GameModel.EndTurn ();
		GameModel.Attack (testCard, enemyHero);
		testCard.Update (5);
		Assert.AreEqual (testCard.maxHealth-2, testCard.curHealth);
	}
}
