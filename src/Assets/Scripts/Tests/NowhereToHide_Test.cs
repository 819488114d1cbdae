/*
 * Tests for card 103 from the Prophecies set, attached to an enemy card. The first test expects
 * the target to lose its protector and stealth checks. The second test has an enemy-turn cast
 * leave the recruit with no attack targets, and expects testCard to make the enemy recruit
 * attackable again. The third test targets the enemy hero and follows the enemy recruit's
 * attackability across EndTurn calls. The target list should go from two, to one while stealth
 * lasts, and back to two.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class NowhereToHide_Test : TestCase {
	private QuasaRelCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(103, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestRemovePassiveAndDecreaseAttack()
	{
		// Heroes are set for both sides, 0 and 1, matching the side numbers used for recruit and
		// enemyRecruit below.
		GameModel.SetHero( new QuasaRelCard(1,0) );
		GameModel.SetHero( new QuasaRelCard(1,1) );
		
		GameModel.AddHand( testCard );
		
		QuasaRelCard enemyAlly = new QuasaRelCard(40, 1);
		GameModel.AddAlly(enemyAlly);
		
		GameModel.Cast( testCard );
		
		// Cast card
		testCard.SetTarget(enemyAlly);
		testCard.OnCast();
		
		Assert.True( enemyAlly.attachedCards.Contains(testCard) );
		
		Assert.False( GameModel.CheckIsProtector(enemyAlly) );
		Assert.False( GameModel.CheckCanUseStealth(enemyAlly));
	}
	
	[Test]
	public void TestCantBeHidden()
	{
		GameModel.SetHero( new QuasaRelCard(1,0) );
		GameModel.SetHero( new QuasaRelCard(1,1) );
		
		QuasaRelCard recruit = new QuasaRelCard(21, 0);
		GameModel.AddAlly( recruit );
		
		QuasaRelCard enemyRecruit = new QuasaRelCard(21, 1);
		GameModel.AddAlly( enemyRecruit );
		
		// supremeManipulator is cast between the two EndTurn calls, during the enemy's turn.
		GameModel.EndTurn(); // Start enemies turn
		
		QuasaRelCard supremeManipulator = new QuasaRelCard(108, 1);
		GameModel.AddHand( supremeManipulator );
		GameModel.Cast( supremeManipulator );
		
		GameModel.EndTurn(); // Start players turn
		
		List<QuasaRelCard> attackTargets = GameModel.GetAttackTargets(recruit, false);
		// This zero is the baseline. Not even an enemy hero is set here as a target, so the later
		// count of 1 can only be enemyRecruit.
		Assert.AreEqual(0, attackTargets.Count);
		
		GameModel.AddHand( testCard );
		GameModel.Cast( testCard );
		
		// Cast card
		testCard.SetTarget(enemyRecruit);
		testCard.OnCast();
		
		attackTargets = GameModel.GetAttackTargets(recruit, false);
		Assert.AreEqual(1, attackTargets.Count);
		Assert.True( attackTargets.Contains(enemyRecruit));
	}
	
	[Test]
	public void TestWithMoonstalker()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1,0);
		GameModel.SetHero( hero1 );
		// The enemy hero here uses number 18, not the 1 used in the other tests.
		QuasaRelCard hero2 = new QuasaRelCard(18,1);
		GameModel.SetHero( hero2 );
		
		QuasaRelCard recruit1 = new QuasaRelCard(21, 0);
		GameModel.AddAlly( recruit1 );
		
		QuasaRelCard recruit2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly( recruit2 );
		
		GameModel.AddHand( testCard );
		GameModel.Cast( testCard );
		
		// Cast card
		testCard.SetTarget(hero2);
		testCard.OnCast();
		
		// The recruit can attack both enemies
		List<QuasaRelCard> attackTargets = GameModel.GetAttackTargets(recruit1, false);
		// testCard is attached to hero2, but hero2 should still be attackable alongside recruit2.
		Assert.AreEqual(2, attackTargets.Count);
		Assert.True( attackTargets.Contains(recruit2));
		Assert.True( attackTargets.Contains(hero2));
		
		GameModel.EndTurn();
		
		// Apirle causes the enemy recruit to gain stealth
		hero2.shadowEnergy = 10;
		GameModel.Cast(hero2);
		
		GameModel.EndTurn();
		
		// The enemy recruit cannot be attacked
		attackTargets = GameModel.GetAttackTargets(recruit1, false);
		// Even with testCard in play, recruit2 is expected to be hidden, leaving hero2 as the only
		// target.
		Assert.AreEqual(1, attackTargets.Count);
		Assert.True( attackTargets.Contains(hero2));
		Assert.False( attackTargets.Contains(recruit2));
		
		// Two more EndTurn calls pass before stealth is expected to be gone, and no check is made
		// in between.
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		// Enemy recruit now can be attacked since the stealth is removed
		attackTargets = GameModel.GetAttackTargets(recruit1, false);
		Assert.AreEqual(2, attackTargets.Count);
		Assert.True( attackTargets.Contains(recruit2));
		Assert.True( attackTargets.Contains(hero2));
	}
	
}
