/// <summary>
/// Checks card 151 from Prophecies as a side-0 ally: its attack rises by one for each other ally
/// added to side 0 and not for side-1 allies, and a side-1 card 82 poisons it while
/// disabledCountdown stays 0. The abilities of cards 21 and 50 still set its distracted and stoned
/// countdowns.
/// </summary>
public class ex151_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex151_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(151, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestIncreaseAttack() {
		GameModel.AddAlly(testCard);
		
		// baseAttack is read after testCard enters play and before the other allies, so two more
		// side-0 allies give baseAttack + 2.
		int baseAttack = testCard.attack;
		QuasaRelCard a = new QuasaRelCard(21, 0);
		GameModel.AddAlly(a);
		
		SharpUnit.Assert.AreEqual(baseAttack + 1, testCard.attack);  // testCard
		
		
		QuasaRelCard a2 = new QuasaRelCard(22, 0);
		GameModel.AddAlly(a2);
		
		SharpUnit.Assert.AreEqual(baseAttack + 2, testCard.attack);  // testCard
		
		
		// dont include allies from other sides
		QuasaRelCard a3 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(a3);
		
		SharpUnit.Assert.AreEqual(baseAttack + 2, testCard.attack);  // testCard
	}
	
	[SharpUnit.Test]
	public void TestCantBeIncapacitated() {
		GameModel.AddAlly(testCard);  // testCard
		
		QuasaRelCard a9 = new QuasaRelCard(82, 1);
		a9.SetTarget(testCard);
		a9.OnCast();
		SharpUnit.Assert.True(testCard.isPoisoned);
		SharpUnit.Assert.AreEqual(0, testCard.disabledCountdown);
	}
	
	[SharpUnit.Test]
	public void TestWithJasmine() { // not actually disabled (cant use abilities), so it should be distracted
		GameModel.AddAlly(testCard);  // testCard
		
		QuasaRelCard a = new QuasaRelCard(21, 1); // jasmine
		GameModel.AddAlly(a);
		// The enemy ally is readied and the turn is ended before it is cast and its ability is
		// used against testCard.
		a.MakeReadied();
		GameModel.EndTurn();
		GameModel.Cast(a);
		a.SetTarget(testCard);
		a.OnUseAbility();
		
		SharpUnit.Assert.True(testCard.distractedCountdown > 0);
	}
	
	[SharpUnit.Test]
	public void TestWithMedusil() { // not actually disabled (cant use abilities), so it should be stoned
		GameModel.AddAlly(testCard); // testCard
		
		QuasaRelCard a = new QuasaRelCard(50, 1); // medusil
		GameModel.AddAlly(a);
		a.MakeReadied();
		GameModel.EndTurn();
		GameModel.Cast(a);
		a.SetTarget(testCard);
		a.OnUseAbility();
		
		SharpUnit.Assert.True(testCard.stonedCountdown > 0);
	}
}
