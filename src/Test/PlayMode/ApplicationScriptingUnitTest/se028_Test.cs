/*
 * Tests card 28's damage intake from abilities and combat, and an attack bonus shared with another
 * card 28. Each test starts from a fresh GameModel. The bonus test adds allies one at a time and
 * reads attack after each change.
 */
using SharpUnit;

public class se028_Test : TestCase {
	QuasaRelCard testCard;
	public se028_Test() {
	}

	static int CARD_NUMBER = 28;

	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() 
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void AbiliyAttack()
	{
		//Use ability
		var testCannon = new QuasaRelCard(71, 1);
		GameModel.AddAlly(testCard);
		testCannon.SetTarget(testCard);
		testCannon.OnCast();
		// Casting card 71 from side 1 at the test card costs it 3 health.
		Assert.AreEqual (testCard.maxHealth - 3, testCard.curHealth);
	}
	[Test]
	public void AllyAttack()
	{
		//Attack
		var goblin = new QuasaRelCard(21, 1);
		GameModel.AddAlly(goblin);
		GameModel.AddAlly(testCard);
		// Health is raised to 10 so the card survives taking the goblin's attack in return.
		testCard.curHealth = 10;
		testCard.maxHealth = 10;

		GameModel.Attack (testCard, goblin);
		Assert.AreEqual (testCard.maxHealth - goblin.attack, testCard.curHealth);
	}

	[Test]
	public void TestAttackIncrease()
	{
		GameModel.AddAlly(testCard);
		int baseline = testCard.attack;

		//add 2 allies, to see the change
		var goblin = new QuasaRelCard (21, 0);
		GameModel.AddAlly (goblin);

		Assert.AreEqual (baseline, testCard.attack);

		var kurt = new QuasaRelCard(28, 0);
		GameModel.AddAlly (kurt);

		Assert.AreEqual (baseline + 1, testCard.attack); //2 allies received the attack bonus
		Assert.AreEqual (baseline + 1, kurt.attack);

		goblin.Damage (99);
		goblin.Update (2.0f);

		// Once the goblin is killed and updated away, both card 28s lose the +1.
		Assert.AreEqual (baseline, testCard.attack);
		Assert.AreEqual (baseline, kurt.attack);
	}
}
