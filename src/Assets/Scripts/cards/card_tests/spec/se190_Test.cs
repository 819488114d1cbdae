/*
 * Tests card 190 as a side-0 item. Allies entering play on either side are expected to start with
 * frozenCountdown 2, and EndTurn then counts each one down to 0.
 */
using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 190
public class se190_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 190;

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, this.testCard.cardNumber);
	}

	[Test]
	public void TestOnCast()
	{
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero);    
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		
		QuasaRelCard fri1 = new QuasaRelCard(21, 0);
		QuasaRelCard ene1 = new QuasaRelCard(21, 1);
		
		GameModel.AddItem(this.testCard);
		GameModel.AddAlly(fri1);
		
		Assert.AreEqual(2, fri1.frozenCountdown);
		
		// fri1 drops at the 3rd and 5th EndTurn and ene1 at the 4th and 6th. Each ally skips the
		// first two turn ends after it enters, then loses one point at every second EndTurn.
		GameModel.EndTurn();
		Assert.AreEqual(2, fri1.frozenCountdown);
		
		GameModel.AddAlly(ene1);
		Assert.AreEqual(2, ene1.frozenCountdown);
		
		GameModel.EndTurn();
		Assert.AreEqual(2, fri1.frozenCountdown);
		Assert.AreEqual(2, ene1.frozenCountdown);
		
		GameModel.EndTurn();
		Assert.AreEqual(1, fri1.frozenCountdown);
		Assert.AreEqual(2, ene1.frozenCountdown);
		
		GameModel.EndTurn();
		Assert.AreEqual(1, fri1.frozenCountdown);
		Assert.AreEqual(1, ene1.frozenCountdown);
		
		GameModel.EndTurn();
		Assert.AreEqual(0, fri1.frozenCountdown);
		Assert.AreEqual(1, ene1.frozenCountdown);
		
		GameModel.EndTurn();
		Assert.AreEqual(0, fri1.frozenCountdown);
		Assert.AreEqual(0, ene1.frozenCountdown);
	}
}
