using SharpUnit;

public class se022_Test : TestCase {
	QuasaRelCard testCard;
	public se022_Test() {
	}

	static int CARD_NUMBER = 22;

	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}


	[Test]
	public void TestEnemyDefend()
	{
		var enemy = new QuasaRelCard(21, 1);
		// Card 21 has 4 health, so 2 left means card 22 hits for 2.
		enemy.Damage(testCard.attack, attacker: testCard);
		Assert.AreEqual(2, enemy.curHealth);
		Assert.True(GameModel.CheckHasAmbush(testCard));
	}
		
	[Test]
	public void TestWithAmbush()
	{
		//Dirk should not take damage, armor or warrior takes 2 damage
		//Get ally
		GameModel.AddAlly(testCard);

		//Get hero
		var hero = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero);

		//get armor (for a warrior)
		var armor = new QuasaRelCard(186, 1);
		// The armor goes to side 1, whose hero is attacked. Card 22 must still end at full health
		// and stay among the allies.
		GameModel.AddItem(armor);

		//Attack
		GameModel.Attack(testCard, hero);

		//Check that health is what it should be
		Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
		Assert.True(GameModel.AlliesContains(testCard));
		Assert.False(GameModel.GraveyardContains(testCard));
	}
}
