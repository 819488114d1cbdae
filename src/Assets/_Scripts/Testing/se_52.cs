/*
 * Tests card 52, which SetUp places as an ally on side 0 in a fresh GameModel and which
 * CheckIsDefender must report as a defender. An enemy ally is set against it in each test.
 * Normally the attacker takes the loss while the card stays at 1 health, and the attacker has no
 * action left afterwards. When the card is stoned, the attack goes through, killing it while the
 * attacker is unhurt.
 */
using UnityEngine;

using SharpUnit;


public class se052_Test : TestCase
{
    private QuasaRelCard testCard;
    private QuasaRelCard hero;
    private QuasaRelCard enemyHero;
    private QuasaRelCard ally;
    private QuasaRelCard enemyAlly;
	private static int CARD_NUMBER = 52;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard);
    }
    public override void TearDown() 
    {
        // NOP
    }
    
    [Test]
    public void TestSetup()
    {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        Assert.AreEqual(true, GameModel.CheckIsDefender(testCard));
    }
    
    /* Test that the card will be able to defend after being attacked */
    [Test]
    public void TestDefender ()
    {
        enemyAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyAlly);
        enemyAlly.attack = 2;
        enemyAlly.curHealth = 1;
        
        Assert.AreEqual(1, testCard.curHealth);
        Assert.AreEqual(2, testCard.attack);
        // With attack 2 on both cards and the attacker at 1 health, the expected result is the
        // card still at 1 health and the attacker at 0.
        GameModel.Attack(enemyAlly, testCard);
        Assert.AreEqual(1, testCard.curHealth);
        Assert.AreEqual(0, enemyAlly.curHealth);
    }
    /* Test to verify that the attacking ally cannot act again after attacking the defender */
    [Test]
    public void TestAttacker()
    {
        enemyAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyAlly);
        enemyAlly.attack = 2;
        enemyAlly.curHealth = 50;
        enemyAlly.maxHealth = 50;
        enemyAlly.MakeReadied();
        GameModel.SetCurSide(1);
        // MakeReadied and SetCurSide(1) make the enemy ally the only highlighted action-ready
        // card. After it attacks the defender, the same call must highlight none.
        GameModel.GetActionReadyCards();
         
        Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);
        Assert.True(GameModel.gameData.highlightedCards.Contains(enemyAlly));
        GameModel.Attack(enemyAlly, testCard);
        
        GameModel.GetActionReadyCards();
        Assert.AreEqual(0, GameModel.gameData.highlightedCards.Count);
    }
    /* Test that the defender ally doesn't defend if the trait is disabled */
    [Test]
    public void TestDisabled()
    {
        GameModel.SetCurSide(1);
        testCard.Stone(1);
        enemyAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyAlly);
        
        Assert.AreEqual(1, testCard.curHealth);
        Assert.AreEqual(2, testCard.attack);      
        GameModel.Attack(enemyAlly, testCard);
        Assert.AreEqual(0, testCard.curHealth);
        Assert.AreEqual(enemyAlly.maxHealth, enemyAlly.curHealth);
    }
}
