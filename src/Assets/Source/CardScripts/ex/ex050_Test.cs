/*
 * Tests card 50 of the Prophecies set while it is in play as an ally. Its attack must leave the
 * target with a frozenCountdown of 1. Ally 72's cast must not freeze it, and an ice attack must
 * not hurt it. A fire attack must lower its baseAttack by 1.
 */
using UnityEngine;

public class ex050_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex050_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(50, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[SharpUnit.Test]
	public void TestTargetAreFrozen()
	{
		GameModel.AddAlly(testCard);

		QuasaRelCard target = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target);
		
		GameModel.Attack(testCard, target);

		SharpUnit.Assert.AreEqual(1, target.frozenCountdown);
	}

	[SharpUnit.Test]
	public void TestIgnoreFrozenAndIceDamage()
	{
		GameModel.AddAlly(testCard);
		int testCardCurHealth = testCard.curHealth;
		
		QuasaRelCard ally = new QuasaRelCard(72, 1);
		QuasaRelCard attacker = new QuasaRelCard(21, 1);
		// This attacker is never added to the model; only its attackType is set to Ice before it
		// attacks.
		attacker.attackType = AttackTypeEnum.Ice;
		
		ally.SetTarget(testCard);
		ally.OnCast();
		
		SharpUnit.Assert.AreEqual(0, testCard.frozenCountdown);
		
		GameModel.Attack(attacker, testCard);
		
		SharpUnit.Assert.AreEqual(testCardCurHealth, testCard.curHealth);
	}


	[SharpUnit.Test]
	public void TestReduceDamgeByFire()
	{
		GameModel.AddAlly(testCard);
		int testCardBaseAttack = testCard.baseAttack;
		
		QuasaRelCard attacker = new QuasaRelCard(21, 1);
		GameModel.AddAlly(attacker);
		attacker.attackType = AttackTypeEnum.Fire;
		
		GameModel.Attack(attacker, testCard);
		
		SharpUnit.Assert.AreEqual(testCardBaseAttack-1, testCard.baseAttack);
	}
}
