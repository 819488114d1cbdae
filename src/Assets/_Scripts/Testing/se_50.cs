/*
 * Tests card 50's targeted ability. SetUp rebuilds GameModel for each test and sets both heroes
 * plus one resource card, calling UpdateAvailableMana after the resource is added so that mana
 * counts it. TestUseAbility checks that the enemy ally stops defending after the ability is used
 * and defends again once EndTurn runs.
 */
using UnityEngine;

using SharpUnit;


public class se050_Test : TestCase
{
    private QuasaRelCard testCard;
	private static int CARD_NUMBER = 50;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
        
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        
        QuasaRelCard otherCard = new QuasaRelCard(26, 0);
        GameModel.AddResource(otherCard);
        GameModel.UpdateAvailableMana();
    }
    public override void TearDown() 
    {
        // NOP
    }
    
    [Test]
    public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }
    /* Test Medusil's action ability
     */
    [Test]
    public void TestCanUseAbility()
    {
        Assert.False(testCard.CanUseAbility());
        GameModel.EndTurn();
        QuasaRelCard enemyAlly = new QuasaRelCard(26, 1);
        GameModel.AddAlly(enemyAlly);
        // Two EndTurn calls bring play back to side 0. The ability is then checked on the card
        // owner's turn with an enemy ally on the board; before that it must report false.
        GameModel.EndTurn();
        Assert.True(testCard.CanUseAbility());
    }
    [Test]
    public void TestUseAbility()
    {
        QuasaRelCard enemyAlly = new QuasaRelCard(26, 1);
        GameModel.AddAlly(enemyAlly);
        
        // Medusil stones the enemy ally
        Assert.True(enemyAlly.CanDefend());
        testCard.SetTarget(enemyAlly);
        testCard.OnUseAbility();
        enemyAlly.Update(1);
        Assert.False(enemyAlly.CanDefend());
        
        // Check to make sure that the stone effect dispels after the turn ends
        GameModel.EndTurn();
        Assert.True(enemyAlly.CanDefend());
    }
}
