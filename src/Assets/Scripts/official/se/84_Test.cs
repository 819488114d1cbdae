/*
 * Checks card 84 against a fresh GameModel. SetUp replaces the static model and builds a new test
 * card before every test. TestAll casts the card onto the hero that GetHero returns and checks
 * that a second copy cannot be cast. It then attacks twice to show that the hero is still ready
 * after its first attack and is exhausted after the second.
 */
using UnityEngine;

using SharpUnit;

public class se084_Test : TestCase
{
	private QuasaRelCard testCard;
    
    static int CARD_NUMBER = 84;
    public se084_Test()
    {
    }

	//called before every test
    public override void SetUp()
    {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

	//called after every test
    public override void TearDown()
    {
    }

	//simple test to make sure test framework works
	[Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
    public void TestAll()
    {
        QuasaRelCard blue = new QuasaRelCard(13, 1);
        GameModel.SetHero(blue);
        QuasaRelCard orange = new QuasaRelCard(1, 0);
        GameModel.SetHero(orange);
        QuasaRelCard enemyTrap = new QuasaRelCard(185, 0);
        GameModel.AddItem(enemyTrap);

        QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyAlly);
        QuasaRelCard enemyAlly2 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyAlly2);

        Assert.True(testCard.CanCast());
        testCard.OnCast();
        // OnCast attaches the card to whatever GetHero returns, which here is orange, not blue.
        Assert.True(orange.attachedCards[0] == testCard);
        // Once the card is attached, CanCast finds a card with the same cardNumber and cardSet on
        // the hero and refuses the duplicate.
        Assert.False(testCard.CanCast());

        GameModel.Attack(GameModel.GetHero(), enemyAlly);
        Assert.False(GameModel.GetHero().isEffectivelyExhausted());
        
        GameModel.Attack(GameModel.GetHero(), enemyAlly2);
        Assert.True(GameModel.GetHero().isEffectivelyExhausted());

        Assert.AreEqual(2, enemyAlly.curHealth);
        Assert.AreEqual(2, enemyAlly2.curHealth);

        GameModel.SetCurSide(1);
        enemyAlly.RemoveAttachCards();
        Assert.AreEqual(0, enemyAlly.attachedCards.Count);
    }
}
