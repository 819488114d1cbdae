/*
 * Tests card 54 of the Prophecies set on a side 0 hero with eight cards in the deck and four in
 * hand. After the card is cast and OnCast runs with the hero as target, the hand is expected to
 * still hold 4 cards and the deck 8. At least one card 21 of the Crystals set must now be in hand.
 */
using UnityEngine;
using SharpUnit;

public class ex054_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(54, CardSet.Prophecies);
	}

	public override void TearDown() {}


	[Test]
	public void TestAbility()
    {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddHand(new QuasaRelCard(29));
        GameModel.AddHand(new QuasaRelCard(29));
        GameModel.AddHand(new QuasaRelCard(29));
        GameModel.AddHand(new QuasaRelCard(29));
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        testCard.SetTarget(GameModel.GetHero());
        testCard.OnCast();

        Assert.AreEqual(4, GameModel.HandCount());
        Assert.AreEqual(8, GameModel.DeckCount());
        int count = 0;
        // Counts hand cards that are card 21 of the Crystals set; the hand began with only card 29
        // cards, so any match came from the deck while both counts stayed the same.
        for (int i = 0; i < GameModel.HandCount(); i++)
        {
            if (GameModel.GetHand(i).IsCardNumber(21, CardSet.Crystals)) count++;
        }
        Assert.True(count > 0);
    }
}
