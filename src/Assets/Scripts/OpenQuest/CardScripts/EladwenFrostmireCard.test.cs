/*
 * Tests the hero from card 6, whose ability brings an enemy ally's health to 0 and deals 4 damage
 * to the enemy hero. Energy for two uses is given. Between the uses the test resets both
 * exhaustion flags and clears targets so the second use can go ahead. After the second use,
 * CanUseAbility is expected to be false.
 */
using UnityEngine;
using SharpUnit;

public class EladwenFrostmireCard_Test : TestCase
{
	private QuasaRelCard testCard;

	private static int CARD_NUMBER = 6;

	public EladwenFrostmireCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(6, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}	

	[Test]
	public void TargetEnemyIsDamage()
	{
		QuasaRelCard enemyHero = new QuasaRelCard(2, 1);
		GameModel.SetHero(enemyHero);
		
		QuasaRelCard cardAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(cardAlly);

		QuasaRelCard cardAlly2 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(cardAlly2);

		testCard.shadowEnergy = testCard.AbilityCost() * 2;
		Assert.AreEqual(true, testCard.CanUseAbility());

		testCard.SetTarget(cardAlly);
		testCard.OnUseAbility();

		Assert.AreEqual(0, cardAlly.curHealth);
		// Exhaustion from the first use is reset by hand so the same turn can test a second
		// target.
		testCard.SetFullyExhausted(false);
		testCard.SetAbilityExhausted(false);

		Assert.AreEqual(true, testCard.CanUseAbility());
		testCard.ClearTargets();

		int enemyHeroHealth = enemyHero.curHealth;
		testCard.SetTarget(enemyHero);
		testCard.OnUseAbility();

		Assert.AreEqual(enemyHeroHealth-4, enemyHero.curHealth);
		Assert.AreEqual(false, testCard.CanUseAbility());
	}
}
