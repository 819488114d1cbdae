/*
 * Tests the card numbered 125 by calling OnCast directly, without a hand. The first OnCast empties
 * the one-card enemy deck and leaves one card in the player's hand. SetAbilityExhausted(false)
 * clears the exhausted flag, and a second OnCast plus an Update on the enemy hero leaves that hero
 * at 29 health.
 */
using SharpUnit;

public class TransferenceCard_Test : TestCase
{
    private QuasaRelCard testCard;
    public TransferenceCard_Test() : base() {}

    private static int CARD_NUMBER = 125;
    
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
    public void TestCanUseAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero);
        // AddDeck fills side 1's deck here. Switching back to side 0 before casting makes that
        // deck the enemy deck.
        GameModel.SetCurSide(1);
        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.SetCurSide(0);
        
        testCard.OnCast();
        testCard.SetAbilityExhausted(false);
        
        Assert.AreEqual(0, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.HandCount());
        
        testCard.OnCast();
        GameModel.GetEnemyHero().Update(1);
        Assert.AreEqual(29, GameModel.GetEnemyHero().curHealth);
    }
}
