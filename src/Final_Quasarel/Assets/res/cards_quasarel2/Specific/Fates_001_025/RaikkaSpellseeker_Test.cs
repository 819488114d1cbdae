/*
 * Tests the hero ability of Fates card 7 used with no target while three allies are in play. Each
 * ally's attack is checked against its baseAttack after RefreshStatus and again after each of two
 * EndTurn calls. The test passes only if no ally's attack differs from its base at any of the
 * three checks.
 */
using UnityEngine;
using SharpUnit;

public class RaikkaSpellseeker_Test : TestCase
{
	QuasaRelCard testCard;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(7, CardSet.Fates);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown() {

	}


	[Test]
	public void TestAbility()
	{
		QuasaRelCard enemyHero = new QuasaRelCard(1,  1);
		GameModel.SetHero(enemyHero);

		QuasaRelCard enemyAlly = new QuasaRelCard(21, 0);
		QuasaRelCard ally = new QuasaRelCard(43, CardSet.Fates, 0);
		QuasaRelCard enemyAlly2 = new QuasaRelCard(22, 1);

		// The allies differ in their last constructor argument (0, 0 and 1), so both values are on
		// the board when the ability is used.
		GameModel.AddAlly(enemyAlly);
		GameModel.AddAlly(ally);
		GameModel.AddAlly(enemyAlly2);

		GameModel.Cast(testCard);
		testCard.OnUseAbility();

		GameModel.RefreshStatus();

		Assert.AreEqual(enemyAlly.baseAttack, enemyAlly.attack);
		Assert.AreEqual(ally.baseAttack, ally.attack);
		Assert.AreEqual(enemyAlly2.baseAttack, enemyAlly2.attack);


		GameModel.EndTurn();

		Assert.AreEqual(enemyAlly.baseAttack, enemyAlly.attack);
		Assert.AreEqual(ally.baseAttack, ally.attack);
		Assert.AreEqual(enemyAlly2.baseAttack, enemyAlly2.attack);

		GameModel.EndTurn();

		Assert.AreEqual(enemyAlly.baseAttack, enemyAlly.attack);
		Assert.AreEqual(ally.baseAttack, ally.attack);
		Assert.AreEqual(enemyAlly2.baseAttack, enemyAlly2.attack);

	}
}
