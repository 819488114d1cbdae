/*
 * Tests card 56, an ally that CheckIsDefender reports as a defender once added. SetUp builds a
 * fresh GameModel and the card without placing it, so each test calls AddAlly itself. One test
 * checks that its attack leaves the target poisoned. The other tracks whether its ability can be
 * used as the hero's shadowEnergy changes and after an opposing card targets it.
 */
using UnityEngine;

using SharpUnit;


public class se056_Test : TestCase
{
    private QuasaRelCard testCard;
    private QuasaRelCard enemyCard0;
    private QuasaRelCard enemyCard1;
    private QuasaRelCard hero;
    private QuasaRelCard enemyHero;
    private QuasaRelCard ally;
    private QuasaRelCard enemyAlly;
	private static int CARD_NUMBER = 56;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }
    public override void TearDown() 
    {
        // NOP
    }
    
    [Test]
    public void TestSetup()
    {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        GameModel.AddAlly(testCard);
        Assert.True(GameModel.CheckIsDefender(testCard));
    }
    /* Test that the attacked ally ends up poisoned */
    [Test]
    public void TestOnAttackDamage()
    {
        GameModel.AddAlly(testCard);
        
        enemyCard0 = new QuasaRelCard(1, 1);
        GameModel.AddAlly(enemyCard0);
        enemyCard1 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyCard1);
        // The target's attack is zeroed before the attack, and the test then checks only
        // isPoisoned.
        enemyCard1.attack = 0;
        GameModel.Attack(testCard, enemyCard1);
        Assert.AreEqual(true, enemyCard1.isPoisoned);
    }
    /* Test to verify that Cobra Demon can be made unable to use it's ability due to Jasmine's shadow
     * abilities being ignored
     */
    [Test]
    public void TestWithJasmine()
    {
        GameModel.AddAlly(testCard);
        testCard.MakeReadied();
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        
        QuasaRelCard otherCard = new QuasaRelCard(21, 1);
        GameModel.AddAlly(otherCard);
        
        Assert.False(testCard.CanUseAbility());
        hero.shadowEnergy = 10;
        Assert.True(testCard.CanUseAbility());
        
        // End turn and poison
        GameModel.EndTurn();
        otherCard.SetTarget(testCard);
        otherCard.OnUseAbility();

        // After the second EndTurn, play is back on side 0. The card cannot attack but can still
        // use its ability, and GetActionReadyCards must highlight it.
        GameModel.EndTurn();
        Assert.False(testCard.CanAttack());
        Assert.True(testCard.CanUseAbility());
        
        GameModel.GetActionReadyCards();
        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));
    }
}
