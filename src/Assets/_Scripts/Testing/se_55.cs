/*
 * Tests card 55, whose entry as an ally on side 0 moves one card from the graveyard to the hand.
 * SetUp only builds a fresh GameModel and the field card.
 */
using UnityEngine;

using SharpUnit;


public class se055_Test : TestCase
{
    private QuasaRelCard testCard;
	private static int CARD_NUMBER = 55;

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
    
    
    /* Move an ally from the graveyard to the hand */
    [Test]
    public void TestMoveDiscardCardToHand()
    {
        Assert.AreEqual(0, GameModel.GraveyardCount());
        Assert.AreEqual(0, GameModel.HandCount());
        
        QuasaRelCard other = new QuasaRelCard(23, 0);
        GameModel.AddGraveyard(other);
        QuasaRelCard other2 = new QuasaRelCard(24, 0);
        GameModel.AddGraveyard(other2);
        Assert.AreEqual(2, GameModel.GraveyardCount());
        
        // This local testCard is a separate card 55 from the one built in SetUp. Adding it drops
        // the graveyard from 2 to 1 and raises the hand from 0 to 1.
        QuasaRelCard testCard = new QuasaRelCard(55, 0);
        GameModel.AddAlly(testCard);
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.AreEqual(1, GameModel.HandCount());
        
        object.Equals(false, GameModel.GraveyardContains(other));
        object.Equals(true, GameModel.HandContains(other));
    }
}
