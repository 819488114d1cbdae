/*
 * Tests the card numbered 123 on a fresh GameModel. SetUp replaces the shared static model before
 * each test, so no hand, hero or graveyard state carries over between tests. TestUse damages the
 * hero from 30 to 27 and puts two cards in the graveyard. It then casts the card and expects the
 * hero back at 30, with the cast card as the only one left in the graveyard.
 */
using SharpUnit;

public class SoulReaperCard_Test : TestCase
{
    private QuasaRelCard testCard;
    public SoulReaperCard_Test() : base() {}

    private static int CARD_NUMBER = 123;
    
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
		
		bool thisCardIsInGraveyardAssert = true;
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        Assert.AreEqual(30, hero.curHealth);
        hero.Damage(3);
        Assert.AreEqual(27, hero.curHealth);
        
		GameModel.SetCurSide(0);
		QuasaRelCard flameElemental = new QuasaRelCard(21, 0);
		QuasaRelCard flameElemental2 = new QuasaRelCard(26, 0);
		
		GameModel.AddGraveyard(flameElemental);
        GameModel.AddGraveyard(flameElemental2);
        Assert.AreEqual(2, GameModel.GraveyardCount());
		
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        hero.Update(7);
        Assert.AreEqual(30, hero.curHealth);
        // Before the cast the graveyard count was 2. It is now 1, and that one card is testCard
        // itself, so both earlier graveyard cards have left it.
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(testCard) == thisCardIsInGraveyardAssert);
    }
}
