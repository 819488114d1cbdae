/*
 * Tests for card 104 from the Prophecies set. In the first test it is cast at a card attached to a
 * recruit, and the test expects three results: the attachment goes back to hand, the recruit loses
 * 1 health, and the second ally ends with 2 attack. In the second test the hand is filled first,
 * and the attachment should then be missing from the card's targets.
 */
using UnityEngine;
using SharpUnit;

public class DisruptAura_Test : TestCase {
	private QuasaRelCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(104, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestRemoveAttachment()
	{
		QuasaRelCard recruit = new QuasaRelCard(21, 1);
		GameModel.AddAlly(recruit);
		
		// Health is read before anything is attached, so the later check expects exactly 1 below
		// this starting value.
		int maxHealth = recruit.curHealth;
		
		QuasaRelCard enemyCard = new QuasaRelCard(66, 1); // Immune to Artifacts
		recruit.AttachCard(enemyCard);
		
		QuasaRelCard allyCard = new QuasaRelCard(42, CardSet.Fates);
		GameModel.AddAlly (allyCard);
		
		// dark metamorph gets a +1/+0 boost when an immune to enemy attachments card leaves play
		
		GameModel.AddHand (testCard);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(enemyCard);
		testCard.OnCast();
		
		GameModel.Update(10);
		
		// This is checked against a fixed 2, not against a stored starting attack.
		Assert.AreEqual(2, allyCard.attack);
		Assert.True( GameModel.HandContains(enemyCard) );
		Assert.AreEqual(maxHealth-1, recruit.curHealth); // The recruit's health is reduced by 1
	}
	
	[Test]
	public void TestWithFullHand()
	{
		QuasaRelCard recruit = new QuasaRelCard(21, 1);
		GameModel.AddAlly(recruit);
		
		QuasaRelCard enemyCard = new QuasaRelCard(66, 1); // Immune to Artifacts
		recruit.AttachCard(enemyCard);
		
		// Seven cards go into the hand before testCard is added, and the targets are read without
		// casting.
		GameModel.AddHand( new QuasaRelCard(21, 1) );
		GameModel.AddHand( new QuasaRelCard(21, 1) );
		GameModel.AddHand( new QuasaRelCard(21, 1) );
		GameModel.AddHand( new QuasaRelCard(21, 1) );
		GameModel.AddHand( new QuasaRelCard(21, 1) );
		GameModel.AddHand( new QuasaRelCard(21, 1) );
		GameModel.AddHand( new QuasaRelCard(21, 1) );
		
		GameModel.AddHand (testCard);
		
		Assert.False( testCard.GetTargets().Contains(enemyCard) );
		
	}
}
