/*
 * Checks that card 47 of the Prophecies set, given two targets by two SetTarget calls in a row
 * before OnCast, deals exactly 1 damage to each of the two allies.
 */
using UnityEngine;

public class ex047_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex047_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(47, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	
	
	[SharpUnit.Test]
	public void TestAbility()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero);

		QuasaRelCard target1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target1);
		
		QuasaRelCard target2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target2);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(target1);
		testCard.SetTarget(target2);
		testCard.OnCast();
		
		SharpUnit.Assert.AreEqual(target1.maxHealth-1, target1.curHealth);
		SharpUnit.Assert.AreEqual(target2.maxHealth-1, target2.curHealth);
	}
}
