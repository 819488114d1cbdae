/*
 * Tests for card 108 from the Prophecies set. While it is in play, a readied ally from card 40
 * should lose the ability to attack, while a readied recruit keeps it. The card should be in the
 * graveyard after four EndTurn calls.
 */
using UnityEngine;
using SharpUnit;

public class Outwitted_Test : TestCase {
	private QuasaRelCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(108, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestCantAttack()
	{
		QuasaRelCard recruit = new QuasaRelCard(21, 1);
		GameModel.AddAlly(recruit);
		// MakeReadied makes CanAttack true before the cast, so the later false for the other ally
		// comes from testCard.
		recruit.MakeReadied();
		
		QuasaRelCard allyOfHisAllRoundAbility = new QuasaRelCard(40, 1);
		GameModel.AddAlly(allyOfHisAllRoundAbility);
		allyOfHisAllRoundAbility.MakeReadied();
		
		Assert.True(recruit.CanAttack());
		Assert.True(allyOfHisAllRoundAbility.CanAttack());
		
		GameModel.AddHand( testCard );
		GameModel.Cast( testCard );
		
		Assert.True(recruit.CanAttack());
		Assert.False(allyOfHisAllRoundAbility.CanAttack());
	}
	
	[Test]
	public void TestRemoveAfterTwoTurn()
	{
		// Only the side 1 hero is set for this test.
		QuasaRelCard hero = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero);
		
		GameModel.AddHand( testCard );
		GameModel.Cast( testCard );
		
		// End the 4 turns
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		// it should have been removed after the end of the 2nd turn
		Assert.True( GameModel.GraveyardContains(testCard) );
	}
}
