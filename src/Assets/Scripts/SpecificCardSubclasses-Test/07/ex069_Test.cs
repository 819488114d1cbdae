/*
 * Checks card 69 as a side 0 ally. It tracks side 0's hand size across turn ends, and checks that
 * the card cannot attack. It also checks how the card's health and attack change after side 1's
 * ally attacks it.
 */
using UnityEngine;
using SharpUnit;

public class ex069_Test : TestCase {

	private QuasaRelCard testCard;
	public ex069_Test() {
	}
	
	// Use this to setup the test case
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(69, CardSet.Prophecies, 0);
	}
	
	// Use this for tear down of the test case
	public override void TearDown() {
	}
	
	[Test]
	public void TestUse() {	
		QuasaRelCard deck0 = new QuasaRelCard(22, 0);
		QuasaRelCard deck1 = new QuasaRelCard(23, 0);
		QuasaRelCard deck2 = new QuasaRelCard(26, 0);
		GameModel.AddDeck(deck0);
		GameModel.AddDeck(deck1);
		GameModel.AddDeck(deck2);
		
		QuasaRelCard ally1 = new QuasaRelCard(44, 1);
		GameModel.AddAlly(ally1);
		
		QuasaRelCard ally0 = new QuasaRelCard(26, 0);
		GameModel.AddAlly(ally0);
		
		GameModel.AddAlly(testCard);
		
		int curHealth = testCard.curHealth;
		GameModel.EndTurn();
		Assert.AreEqual(curHealth, testCard.curHealth);
		// While the card is undamaged, each turn end adds to side 0's hand: 1 card after the first
		// and 2 after the second.
		Assert.AreEqual(1, GameModel.HandCount(0));
		GameModel.EndTurn();
		Assert.AreEqual(2, GameModel.HandCount(0));
		
		Assert.False(testCard.CanAttack());
		Assert.True(ally0.CanAttack());
		GameModel.Attack(ally1, testCard);
		testCard.Update(5f);
		// The card loses 1 health, its attack reads 2, and the attacker takes 2 damage back.
		Assert.AreEqual(curHealth - 1, testCard.curHealth);
		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(ally1.maxHealth - 2, ally1.curHealth);
		
		
		GameModel.EndTurn();
		// Once damaged, ending the turn leaves side 0's hand at 2.
		Assert.AreEqual(2, GameModel.HandCount(0));
	}
}
