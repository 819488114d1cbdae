using UnityEngine;

using SharpUnit;


public class se048_Test : TestCase
{
    private QuasaRelCard testCard;
	private static int CARD_NUMBER = 48;

    public override void SetUp()
    {
        // A fresh model per test keeps hand and deck counts from carrying over, since GameModel is
        // reached statically.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
        // Add cards to the hand
        QuasaRelCard other1 = new QuasaRelCard(26, 0);
        QuasaRelCard other2 = new QuasaRelCard(26, 0);
        QuasaRelCard other3 = new QuasaRelCard(26, 0);
        GameModel.AddHand(other1);
        GameModel.AddHand(other2);
        GameModel.AddHand(other3);
        // Add one card to the deck
        QuasaRelCard inDeck = new QuasaRelCard(26, 0);
        GameModel.AddDeck(inDeck);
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
    [Test]
    public void TestSummon()
    {
        // Test that summoning the card adds a card to the hand
        Assert.AreEqual(3, GameModel.HandCount());
        // Summoning card 48 must raise the hand from 3 to 4; setup put exactly one card in the
        // deck for this.
        GameModel.AddAlly(testCard);
        Assert.AreEqual(4, GameModel.HandCount());
    }
}
