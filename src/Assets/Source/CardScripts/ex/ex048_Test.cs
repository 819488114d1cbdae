/*
 * Tests card 48 of the Prophecies set, put in play with AddItem rather than cast, and how it
 * changes damage from an attack or an ability. A target hit from the other side is expected to
 * lose 1 more than the normal damage. An attack on hero1 after item 167 is added is expected to
 * deal no extra damage.
 */
using UnityEngine;

public class ex048_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex048_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(48, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[SharpUnit.Test]
	public void TestElectricDamageByAttack()
	{
		GameModel.AddItem(testCard);

		QuasaRelCard attacker = new QuasaRelCard(10, CardSet.Prophecies, 0);
		GameModel.AddAlly(attacker);
		
		QuasaRelCard target = new QuasaRelCard(10, CardSet.Prophecies, 1);
		GameModel.AddAlly(target);
		target.curHealth = 10;
		int targetCurHealth = target.curHealth;
		
		GameModel.Attack(attacker, target);
		
		// From 10 health the target loses the attacker's attack plus 1, and the attacker's own
		// health must stay at its maximum.
		SharpUnit.Assert.AreEqual(targetCurHealth-attacker.attack-1, target.curHealth);
		SharpUnit.Assert.AreEqual(attacker.maxHealth, attacker.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestElectricDamageByAttackAgainstArmor()
	{
		GameModel.AddItem(testCard);
		
		QuasaRelCard attacker = new QuasaRelCard(10, CardSet.Prophecies, 0);
		GameModel.AddAlly(attacker);
		
		QuasaRelCard hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero0);
		
		QuasaRelCard hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero1);
		GameModel.AddItem(new QuasaRelCard(167, 1));
		
		GameModel.Attack(attacker, hero1);

		// The literal 30 is the hero's expected starting health, and only the attacker's attack is
		// subtracted from it.
		SharpUnit.Assert.AreEqual(30-attacker.attack, hero1.curHealth);
	}

	[SharpUnit.Test]
	public void TestElectricDamageByAbility()
	{
		GameModel.AddItem(testCard);
		
		QuasaRelCard target = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target);
		target.curHealth = 20;
		target.maxHealth = 20;
		target.baseHealth = 20;
		int targetCurHealth = target.curHealth;
		
		QuasaRelCard ally = new QuasaRelCard(74, 0);
		ally.SetTarget(target);
		ally.OnCast();
		
		// GameModel.Update(5) runs before the check; the expected 16 comes from 20-3-1.
		GameModel.Update(5);
		
		SharpUnit.Assert.AreEqual(targetCurHealth-3-1, target.curHealth);
	}
	
	[SharpUnit.Test]
	public void TestElectricFriendly()
	{
		GameModel.AddItem(testCard);
		
		QuasaRelCard target = new QuasaRelCard(21, 0);
		GameModel.AddAlly(target);
		int targetCurHealth = target.curHealth;
		
		// With side 1 made current, the same ability costs the side-0 target 3-1=2 health.
		GameModel.SetCurSide(1);
		QuasaRelCard ally = new QuasaRelCard(74, 1);
		ally.SetTarget(target);
		ally.OnCast();
		
		GameModel.Update(5);
		
		SharpUnit.Assert.AreEqual(targetCurHealth-3+1, target.curHealth);
	}
}
