/// <summary>
/// Checks that card 149 from Prophecies, once cast, cannot use its ability until side 0's hero has
/// attacked, and that the ability then deals 2 damage to the targeted side-1 ally.
/// </summary>
public class ex149_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex149_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(149, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		QuasaRelCard hero = new QuasaRelCard(7, 0);
		GameModel.SetHero(hero);
		
		QuasaRelCard hero2 = new QuasaRelCard(7, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		SharpUnit.Assert.False(testCard.CanUseAbility());
		GameModel.Attack(hero, hero2);
		SharpUnit.Assert.True(testCard.CanUseAbility());
		
		// The card is cast again and given its target before OnUseAbility runs.
		GameModel.Cast(testCard);
		testCard.SetTarget(ally);
		testCard.OnUseAbility();
		
		SharpUnit.Assert.AreEqual(ally.maxHealth - 2, ally.curHealth);
	}
}
