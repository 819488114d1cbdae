/*
 * Tests card 15's ability, which damages an ally and makes the player draw, using a fresh static
 * GameModel per test. The draw check relies on deck order: the card read at index DeckCount()-1
 * before the use is expected at hand index 0 afterward. An empty deck is expected to cost the hero
 * health instead.
 */
using UnityEngine;
using SharpUnit;

public class se015_Test : TestCase
{
    QuasaRelCard testCard;
    //-----------------------------------------------------------------	
    private static int CARD_NUMBER = 15;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER,0);
        GameModel.SetHero(testCard);
    }
	//-----------------------------------------------------------------	
    public override void TearDown()
    {
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestCanUseAbility()
    {
        GameModel.AddDeck(new QuasaRelCard(22,0));	//Abba Vulko
        GameModel.AddDeck(new QuasaRelCard(24,0));

        QuasaRelCard target1 = new QuasaRelCard(44,1);	//Mad Bomber

        QuasaRelCard target2 = new QuasaRelCard(47,1);	//Mycolos

        GameModel.AddAlly(target1);
        GameModel.AddAlly(target2);

        testCard.shadowEnergy = 10;

        // Recorded before use; the assertion below expects this last deck card to arrive in hand.
        QuasaRelCard lastCard = GameModel.GetDeck(GameModel.DeckCount()-1);

        testCard.SetTarget(target2);
        testCard.OnUseAbility();

        // Card 47 is expected to drop to 0 health.
        Assert.AreEqual(target2.curHealth,0);
        Assert.AreEqual(lastCard.cardNumber,GameModel.GetHand(0).cardNumber);


		// Exhaustion and old targets are cleared by hand so the ability can be used a second time
		// in one turn.
		testCard.SetAbilityExhausted(false);
		testCard.ClearTargets();
        testCard.SetTarget(target1);
        Assert.True(testCard.CanUseAbility());
        testCard.OnUseAbility();

        Assert.AreEqual(1,target1.curHealth);
        // A hand count of 2 means each use drew one card, so both deck cards are now drawn.
        Assert.AreEqual(2,GameModel.HandCount());
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestWithEmpyDeck()
    {
        QuasaRelCard target1 = new QuasaRelCard(21,1);
        GameModel.AddAlly(target1);

        testCard.SetTarget(target1);
        testCard.OnUseAbility();

        Assert.AreEqual(target1.maxHealth-3,target1.curHealth);
        // With no deck, testCard is expected to end one below maxHealth while target1 still loses
        // 3.
        Assert.AreEqual(testCard.maxHealth-1,testCard.curHealth);	//Drew one card, lost a life
    }
}
