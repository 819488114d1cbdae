/*
 * Tests card 20's damaging ability against side 1 cards. Each test gets a fresh GameModel with the
 * test card on side 0. Targets are gathered with GetAbilityTargets or set one by one, and the
 * delayed damage is resolved by calling Update on each target.
 */
using System.Collections.Generic;
using SharpUnit;

public class se020_Test : TestCase {
	QuasaRelCard testCard;
	public se020_Test() {
	}

	static int CARD_NUMBER = 20;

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
	public void TestValidTargets()
	{
		//Test for valid targets
		var hero = new QuasaRelCard(CARD_NUMBER, 1); 
		GameModel.SetHero(hero);
		var goblin1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(goblin1);
		var goblin2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(goblin2);

		List<QuasaRelCard> targets = testCard.GetAbilityTargets();

		// The enemy hero plus both enemy allies count as targets, giving 3.
		Assert.AreEqual(3, targets.Count);
		//Check that ai picks the second goblin
		goblin2.Damage(2);
		Assert.True(testCard.AI_PickBestTarget() == goblin2);
	}

	[Test]
	public void TestTargetIsDamged()
	{
		//Test target is damaged
		testCard.StartTargeting();
		Assert.AreEqual(0, testCard.NumberOfTargets());
		var goblin1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(goblin1);
		var goblin2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(goblin2);
		testCard.SetTarget(goblin1);
		testCard.SetTarget(goblin2);
		testCard.OnUseAbility();
		// Four seconds lets the damage land on both chosen targets before curHealth is read.
		goblin1.Update(4.0f);
		goblin2.Update(4.0f);
		Assert.AreEqual(1, goblin1.curHealth);
		Assert.AreEqual(1, goblin2.curHealth);
	}
}
