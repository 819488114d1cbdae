/*
 * Checks the card numbered 124, whose attack and health follow how many copies sit among the
 * side's allies. One copy is 1/1, two copies are 2/2 each, and four copies are 4/4 each. Losing a
 * copy lowers the stats of the copies that remain. The tests remove copies in three ways: by
 * damage plus Update, after a card numbered 85 has been cast, and with a card numbered 74 aimed at
 * two targets.
 */
using SharpUnit;

public class SparkCard_Test : TestCase
{
    private QuasaRelCard testCard;
    public SparkCard_Test() : base() {}

    private static int CARD_NUMBER = 124;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }
    
    public override void TearDown() {}
    
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }
    
    [Test]
    public void TestUse()
    {
        QuasaRelCard hero = new QuasaRelCard(20, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(20, 1);
        GameModel.SetHero(enemyHero);
        
        // lets play two sparks
        GameModel.AddAlly(testCard);
        // The first copy alone is 1/1. Once testCard2 joins, both copies read 2/2, so each copy
        // counts every copy, itself included.
        Assert.AreEqual(1, testCard.attack);
        Assert.AreEqual(1, testCard.curHealth);
        
        QuasaRelCard testCard2 = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard2);
        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(2, testCard.curHealth);
        Assert.AreEqual(2, testCard2.attack);
        Assert.AreEqual(2, testCard2.curHealth);
        
        // lets destroy one of the sparks
        testCard.Damage(2);
        Assert.AreEqual(0, testCard.curHealth);
        // Damage alone brings health to 0. Only after this Update does testCard2 fall back to 1/1,
        // so the shared stats change when the copy leaves play, not when it is damaged.
        testCard.Update(7);
        Assert.AreEqual(1, testCard2.attack);
        Assert.AreEqual(1, testCard2.curHealth);
        
    }

    [Test]
    public void TestWithDeathTrap()
    {
        // A side-1 card numbered 85 is cast before any 124 card. After that, a cast 124 card is in
        // the graveyard after a single Update(5).
        QuasaRelCard segRay = new QuasaRelCard (85, 1);
        GameModel.AddHand (segRay);
        GameModel.Cast (segRay);
        
        GameModel.AddHand (testCard);
        GameModel.Cast (testCard);
        testCard.Update (5);
        Assert.True (GameModel.GraveyardContains (testCard));
        
        QuasaRelCard sparky = new QuasaRelCard (124, 0);
        GameModel.AddHand (sparky);
        GameModel.Cast (sparky);
        
		// Two EndTurn calls pass play to side 1 and back again. A second side-1 card numbered 85
		// is cast in between.
		GameModel.EndTurn ();
		// enemy turn
		
        QuasaRelCard tao = new QuasaRelCard (85, 1);
        GameModel.AddHand (tao);
        GameModel.Cast (tao);
        
		GameModel.EndTurn ();
		// player turn
		
        QuasaRelCard durin = new QuasaRelCard (124, 0);
        GameModel.AddHand (durin);
        GameModel.Cast (durin);
		
		durin.Update (5f);
        Assert.True (GameModel.GraveyardContains (durin));
        // durin also ends in the graveyard, so sparky gains no bonus from it and stays at 1/1.
        Assert.AreEqual (1, sparky.attack);
        Assert.AreEqual (1, sparky.curHealth);
    }
    
    [Test]
    public void TestManySparksWithLightning()
    {
        GameModel.AddAlly(testCard);
        Assert.AreEqual(1, testCard.attack);
        Assert.AreEqual(1, testCard.curHealth);

        QuasaRelCard testCard2 = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard2);
        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(2, testCard.curHealth);
        Assert.AreEqual(2, testCard2.attack);
        Assert.AreEqual(2, testCard2.curHealth);
        
        QuasaRelCard testCard3 = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard3);
        Assert.AreEqual(3, testCard.attack);
        Assert.AreEqual(3, testCard.curHealth);
        Assert.AreEqual(3, testCard2.attack);
        Assert.AreEqual(3, testCard2.curHealth);
        Assert.AreEqual(3, testCard3.attack);
        Assert.AreEqual(3, testCard3.curHealth);
        
        QuasaRelCard testCard4 = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddAlly(testCard4);
        Assert.AreEqual(4, testCard.attack);
        Assert.AreEqual(4, testCard.curHealth);
        Assert.AreEqual(4, testCard2.attack);
        Assert.AreEqual(4, testCard2.curHealth);
        Assert.AreEqual(4, testCard3.attack);
        Assert.AreEqual(4, testCard3.curHealth);
        Assert.AreEqual(4, testCard4.attack);
        Assert.AreEqual(4, testCard4.curHealth);
        
        testCard.Damage(1);
        
        // SetTarget is called twice before OnCast, and both targeted copies are in the graveyard
        // afterward.
        QuasaRelCard card = new QuasaRelCard(74, 1);
        card.SetTarget(testCard);
        card.SetTarget(testCard2);
        card.OnCast();
        
        testCard.Update(5);
        testCard2.Update(5);
        
        Assert.True (GameModel.GraveyardContains (testCard));
        Assert.True (GameModel.GraveyardContains (testCard2));
        // With two of the four copies gone, the survivors count only each other, so their health
        // drops from 4 to 2.
        Assert.AreEqual(2, testCard3.curHealth);
        Assert.AreEqual(2, testCard4.curHealth);
    }
}
