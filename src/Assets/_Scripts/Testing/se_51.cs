using UnityEngine;

using SharpUnit;


public class se051_Test : TestCase
{
    private QuasaRelCard testCard;
	private static int CARD_NUMBER = 51;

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
    }
    /* Test to make sure that another ally gets a bonus damage against the enemy hero once
     * per turn while Hellsteed is in play
     */
    [Test]
    public void TestBonus()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero);
        
        GameModel.AddAlly(testCard);
        QuasaRelCard otherCard = new QuasaRelCard(21, 0);
        GameModel.AddAlly(otherCard);
        QuasaRelCard otherCard2 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(otherCard2);
        // Attack a hero
        GameModel.Attack(testCard, hero);
        Assert.AreEqual(hero.maxHealth - testCard.attack, hero.curHealth);
        // Health is reset after each attack so every assert measures one hit alone.
        hero.curHealth = hero.maxHealth;
        
        // Attack with another ally
        GameModel.Attack(otherCard, hero);
        // The first other ally to hit the enemy hero deals its attack plus 1.
        Assert.AreEqual(hero.maxHealth - otherCard.attack - 1, hero.curHealth);
        hero.curHealth = hero.maxHealth;
        
        // Attack with a second ally after the bonus is used
        GameModel.Attack(otherCard2, hero);
        Assert.AreEqual(hero.maxHealth - otherCard2.attack, hero.curHealth);
    }
    /* Make sure that the heroes don't get the bonus
     */
    [Test]
    public void TestNoBonusForHeroes()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        
        QuasaRelCard item = new QuasaRelCard(189, 0);
        GameModel.AddItem(item);
        
        GameModel.AddAlly(testCard);
        //Make sure that the hero's item attack gets no bonus
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        // The hero's attack is expected to equal the item's attack exactly, with no plus 1 while
        // card 51 is in play.
        GameModel.Attack(hero, enemyHero);
        Assert.AreEqual(enemyHero.maxHealth - item.attack, enemyHero.curHealth);
    }
}
