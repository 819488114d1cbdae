/*
 * Checks card 85 only through game state. Each test starts from a new GameModel and a test card
 * built for side 0. It then asserts on ally health, zone counts and hero health after allies are
 * summoned, after a side-1 deck card ends up in side 0's hand, and after an ally is updated.
 */
using UnityEngine;

using SharpUnit;

public class se085_Test : TestCase
{
	private QuasaRelCard testCard;
    
    static int CARD_NUMBER = 85;
    public se085_Test()
    {
    }

	//called before every test
    public override void SetUp()
    {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

	//called after every test
    public override void TearDown()
    {
    }

	//simple test to make sure test framework works
	[Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
    public void TestOnSummoned()
    {
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
       
        QuasaRelCard testCard2 = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddItem(testCard);
        GameModel.AddItem(testCard2);
		Assert.AreEqual(2, GameModel.ItemsCount());
        
        GameModel.SetCurSide(1);
        QuasaRelCard ally1 = new QuasaRelCard(21, 1);
        ally1.originalOwner = 1;
        GameModel.AddAlly(ally1);
		// While both copies are in play, each ally summoned on side 1 is expected to arrive with 0
		// health.
		Assert.AreEqual(0, ally1.curHealth);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);
        ally2.originalOwner = 1;

        GameModel.AddAlly(ally2);
		Assert.AreEqual(0, ally2.curHealth);

        GameModel.EndTurn();
        
        Assert.AreEqual(0, GameModel.AlliesCount());
        // The counts are per side: side 1's graveyard holds the two allies here, and after
        // switching, side 0's graveyard holds exactly the two test cards.
        Assert.AreEqual(2, GameModel.GraveyardCount());
        
        GameModel.SetCurSide(0);
        Assert.AreEqual(0, GameModel.ItemsCount());
        Assert.AreEqual(2, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard2));
    }

	[Test]
    public void TestWithStolenCard()
    {
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

		GameModel.SetCurSide(1);
		QuasaRelCard deathTrap = new QuasaRelCard(85, 1);
		GameModel.AddHand(deathTrap);
		// Side 1 casts this copy, the opposite side from the one that later takes the ally.
		GameModel.Cast(deathTrap);

		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		GameModel.AddDeck(enemyAlly);

		GameModel.SetCurSide(0);
		QuasaRelCard stealing = new QuasaRelCard(182, 0);
		GameModel.AddItem(stealing);

		GameModel.Attack(hero1, hero2);

		// After side 0's hero attacks, the ally placed in side 1's deck is in side 0's hand, and
		// casting it still leaves it at 0 health.
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(enemyAlly));
		GameModel.Cast(enemyAlly);

		Assert.AreEqual(0, enemyAlly.curHealth);
    }
    
    [Test]
    public void TestWithDeathBone()
    {
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		QuasaRelCard deathTrap = new QuasaRelCard(85, 1);
		GameModel.AddHand(deathTrap);
		GameModel.Cast(deathTrap);
		
		QuasaRelCard enemyAlly = new QuasaRelCard(41, 0);
		GameModel.AddAlly(enemyAlly);

		enemyAlly.Update(5f);
		
		// After the side-0 ally is updated, the side-1 hero is expected to be exactly 2 below its
		// maximum health.
		Assert.AreEqual(hero2.maxHealth-2, hero2.curHealth);
    }
}
