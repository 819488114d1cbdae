/*
 * Tests card 54, which SetUp adds as an ally on side 0, for a stat gain tied to its attacks. Each
 * test records the card's attack and current health, sets an enemy target to 1 health and attacks
 * it. It then calls Update(2) on both cards before comparing stats. Killing an enemy ally should
 * add 1 to both attack and health, while attacking a hero should leave both unchanged.
 */
using UnityEngine;

using SharpUnit;


public class se054_Test : TestCase
{
    private QuasaRelCard testCard;
    private QuasaRelCard enemyCard0;
    private QuasaRelCard enemyCard1;
	private static int CARD_NUMBER = 54;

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
    }
    
    /* Test the ability to gain bonus stats */
    [Test]
    public void TestOnAttackDamageAlly()
    {
        int startAttack = testCard.attack;
        int startHealth = testCard.curHealth;
        
        enemyCard0 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyCard0);
        enemyCard1 = new QuasaRelCard(21, 1);
        enemyCard1.curHealth = 1;
        GameModel.AddAlly(enemyCard1);
        GameModel.Attack(testCard, enemyCard1);
        // The checks follow Update(2) on the target; by then the enemy ally count is 1 and the
        // graveyard holds enemyCard1.
        enemyCard1.Update(2);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        Assert.True(GameModel.GraveyardContains(enemyCard1));
        
        testCard.Update(2);
        Assert.AreEqual(startAttack+1, testCard.attack);
        Assert.AreEqual(startHealth+1, testCard.curHealth);
    }
    /* Test that the bonus is not gained by attacking a hero */
    [Test]
    public void TestOnAttackDamageHero()
    {
        int startAttack = testCard.attack;
        int startHealth = testCard.curHealth;
        
        enemyCard0 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyCard0);
        enemyCard1 = new QuasaRelCard(1, 1);
        // cardType is set to Hero by hand and the card is placed with SetHero rather than AddAlly.
        // The attack therefore targets a hero, and both stats are expected to stay at their start
        // values.
        enemyCard1.cardType = CardTypeEnum.Hero;
        enemyCard1.curHealth = 1;
        GameModel.SetHero(enemyCard1);
        GameModel.Attack(testCard, enemyCard1);
        enemyCard1.Update(2);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());
        
        Assert.AreEqual(startAttack, testCard.attack);
        Assert.AreEqual(startHealth, testCard.curHealth);
    }
    [Test]
    public void TestWithBrutalMinotaur()
    {
        // Unlike the first two tests, both heroes are set here before the enemy ally is added and
        // attacked.
        QuasaRelCard myHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(myHero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        
        int startAttack = testCard.attack;
        int startHealth = testCard.curHealth;
        
        QuasaRelCard minotaur = new QuasaRelCard(58, 1);
        GameModel.AddAlly(minotaur);
        minotaur.curHealth = 1;
        GameModel.Attack(testCard, minotaur);
        minotaur.Update(2);
        testCard.Update(2);
        
        Assert.AreEqual(startAttack+1, testCard.attack);
        Assert.AreEqual(startHealth+1, testCard.curHealth);
    }
    [Test]
    public void TestWithMoltenDestroyer()
    {
        QuasaRelCard myHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(myHero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
                
        int startAttack = testCard.attack;
        int startHealth = testCard.curHealth;
        
        QuasaRelCard minotaur = new QuasaRelCard(57, 1);
        GameModel.AddAlly(minotaur);
        minotaur.curHealth = 1;
        GameModel.Attack(testCard, minotaur);
        minotaur.Update(2);
        testCard.Update(2);
        
        Assert.AreEqual(startAttack+1, testCard.attack);
        // Against card 57 the attack still rises by 1, but health is expected to end where it
        // started. The gain of 1 is offset by a loss of 1, written as startHealth+1-1.
        Assert.AreEqual(startHealth+1-1, testCard.curHealth);
    }
}
