/*
 * Checks card 87 in two ways. GameModel.CanViewTopCard must be false before the cast, true after
 * it, and false again once the card is destroyed. The card's ability must also reorder the current
 * deck.
 */
using UnityEngine;

using SharpUnit;

public class se087_Test : TestCase
{
	private QuasaRelCard testCard;
    
    static int CARD_NUMBER = 87;
    public se087_Test()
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
    public void TestUse()
    {
        GameModel.SetCurSide(0);
		// Can't view deck without item in play
		Assert.AreEqual(false, GameModel.CanViewTopCard());
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(true, GameModel.CanViewTopCard());
		GameModel.SetCurSide(0);
		// Heavy damage followed by an update ends the effect, so viewing lasts only while the card
		// survives.
		testCard.Damage(99);
		testCard.Update(5f);
		Assert.AreEqual(false, GameModel.CanViewTopCard());
    }
    [Test]
    public void TestAbility()
    {
        QuasaRelCard card1 = new QuasaRelCard(21, 0);
        QuasaRelCard card2 = new QuasaRelCard(22, 0);
        QuasaRelCard card3 = new QuasaRelCard(23, 0);
		GameModel.AddDeck(card1);
		GameModel.AddDeck(card2);
		GameModel.AddDeck(card3);
		Assert.AreEqual(3, GameModel.DeckCount());
		Assert.True(GameModel.GetDeck(0) == card1);
		Assert.True(GameModel.GetDeck(1) == card2);
		Assert.True(GameModel.GetDeck(2) == card3);
		GameModel.AddItem(testCard);
		// OnUseAbility moves the last deck card to the front and shifts the rest down. For
		// example, card1, card2, card3 becomes card3, card1, card2, and the count stays 3.
		testCard.OnUseAbility();
		Assert.AreEqual(3, GameModel.DeckCount());
		Assert.True(GameModel.GetDeck(0) == card3);
		Assert.True(GameModel.GetDeck(1) == card1);
		Assert.True(GameModel.GetDeck(2) == card2);
    }
}
