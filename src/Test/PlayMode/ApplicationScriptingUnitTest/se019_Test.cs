/*
 * Tests card 19 as a hero whose ability buffs one damaged friendly ally. SetUp rebuilds the static
 * GameModel, gives the hero 10 shadow energy and installs it. Each test then adds card 21 allies
 * and picks a target by hand or through AI_PickBestTarget. It calls OnUseAbility and advances the
 * target with Update before reading its stats.
 */
using System.Collections.Generic;
using SharpUnit;

public class se019_Test : TestCase {
	QuasaRelCard testCard;
	public se019_Test() {
	}

    static int CARD_NUMBER = 19;

    public override void SetUp() {
        GameModel.model = new GameModel();
        
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
        testCard.shadowEnergy = 10;
        GameModel.SetHero(testCard);
    }
    
    public override void TearDown() {
	}

    [Test]
    public void TestSetup() 
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TestValidTargetFriendlyAllies()
	{
		var goblin1 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(goblin1);
		var goblin2 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(goblin2);

		List<QuasaRelCard> targets = testCard.GetAbilityTargets();

		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == goblin1);
		Assert.True(targets[1] == goblin2);
	}

    [Test]
    public void TestOnUseAbility()
	{
		// Starts false; the true check comes only after exhaustion is cleared and an ally is
		// damaged.
		Assert.False(testCard.CanUseAbility());

		testCard.SetAbilityExhausted(false);

		var goblin1 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(goblin1);
		var goblin2 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(goblin2);
		goblin1.Damage(2);

		Assert.True(testCard.CanUseAbility());

		testCard.SetTarget(goblin1);
		testCard.OnUseAbility();
		goblin1.Update(3.0f);
		// goblin1 was at 2 after taking 2, so the expected 5 of 7 and attack 4 amount to +3
		// health, +3 max health and +1 attack.
		Assert.AreEqual(5, goblin1.curHealth);
		Assert.AreEqual(7, goblin1.maxHealth);
		Assert.AreEqual(4, goblin1.attack);
    }


    [Test]
    public void Test_AI_PickBestTarget()
	{
		var testGoblin = new QuasaRelCard(21, 0);
		GameModel.AddAlly(testGoblin);

		var goblin = new QuasaRelCard(21, 0);
		GameModel.AddAlly(goblin);

		testGoblin.Damage(3);
		goblin.Damage(2);
		// The ally missing 3 health is expected to be chosen over the one missing 2; only
		// testGoblin gets the +1 attack.
		testCard.SetTarget(testCard.AI_PickBestTarget());
		testCard.OnUseAbility();
		testGoblin.Update(3.0f);

		Assert.AreEqual(4, testGoblin.curHealth);
		Assert.AreEqual(4, testGoblin.attack);
		Assert.AreEqual(2, goblin.curHealth);
		Assert.AreEqual(3, goblin.attack);
	}
}
