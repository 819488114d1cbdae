/*
 * Tests card 49 of the Prophecies set against four allies, two on each side, with one on each side
 * frozen by Freeze(2). After the cast, each target is updated by 5. The test expects one ally left
 * on each side, with the frozen ones (target1 and target3) not in the graveyard.
 */
using UnityEngine;

public class ex049_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex049_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(49, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[SharpUnit.Test]
	public void TestFrozenTargetAreKilled()
	{
		QuasaRelCard target1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target1);
		target1.Freeze(2);
		
		QuasaRelCard target2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(target2);
		
		QuasaRelCard target3 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(target3);
		target3.Freeze(2);
		
		QuasaRelCard target4 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(target4);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		target1.Update(5);
		target2.Update(5);
		target3.Update(5);
		target4.Update(5);
		
		SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount());
		SharpUnit.Assert.False(GameModel.GraveyardContains(target3));
		
		SharpUnit.Assert.AreEqual(1, GameModel.EnemyAlliesCount());
		SharpUnit.Assert.False(GameModel.GraveyardContains(target1));			
	}
}
