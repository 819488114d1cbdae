/*
 * Casts card 43 of the Prophecies set on one of two allies. The target must lose 3 health, and
 * both allies, not only the target, must end up on fire.
 */
using UnityEngine;

public class ex043_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex043_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(43, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}

	[SharpUnit.Test]
	public void TestFireDamage()
	{
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		QuasaRelCard ally2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally);
		GameModel.AddAlly(ally2);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		testCard.SetTarget(ally);
		testCard.OnCast();
		
		SharpUnit.Assert.AreEqual(ally.maxHealth - 3, ally.curHealth);
		SharpUnit.Assert.True(ally.isOnFire);
		SharpUnit.Assert.True(ally2.isOnFire);
	}
}
