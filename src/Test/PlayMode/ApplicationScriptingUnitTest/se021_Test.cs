/*
 * Tests card 21's ability. It targets enemy allies in the order they were added, and using it on
 * one sets that ally's distractedCountdown to 1. A fresh GameModel is built before every test.
 */
using System.Collections.Generic;
using SharpUnit;

public class se021_Test : TestCase {
	QuasaRelCard testCard;
	public se021_Test() {
	}

	static int CARD_NUMBER = 21;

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
	public void TestValidTarget()
	{
		//Test for valid targets
		var goblin1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(goblin1);

		var goblin2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(goblin2);

		// Both enemies are set able to attack before the list is taken; the list without this flag
		// is not checked here.
		goblin1.isCanAttack = true;
		goblin2.isCanAttack = true;

		List<QuasaRelCard> targets = testCard.GetAbilityTargets();
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == goblin1);
		Assert.True(targets[1] == goblin2);
	}

    [Test]
    public void TestDistractEnemy()
    {
        var goblin1 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(goblin1);

        testCard.SetTarget(goblin1);
        testCard.OnUseAbility();

        Assert.AreEqual(1, goblin1.distractedCountdown);
    }
}
