/*
 * Tests card 95 as an ally: heavy damage followed by a model update must leave exactly one
 * resource. When card 91 is attached, that attachment must also end up back in the deck.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class DevotedKnight_Test : TestCase {

	public DevotedKnight_Test() {
	}

    private QuasaRelCard testCard = null;

    /// <summary>
    /// Shared by SetUp and TestSetup, so the built card is checked against the number it was made
    /// from.
    /// </summary>
    private static int CARD_NUMBER = 95;

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Fates, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }




    [Test]
    public void TurnToResource()
    {
        QuasaRelCard p1Hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(p1Hero);

        p1Hero.curHealth = 20;
        p1Hero.attack = 4;

        GameModel.AddAlly(testCard);

        // 99 damage, then Update(10f) lets the model process the loss before the resource count is
        // read.
        testCard.Damage(99);
        GameModel.Update(10f);

        Assert.AreEqual(1, GameModel.ResourcesCount());
    }

    [Test]
    public void TurnToResourceWithDivineConnection()
    {
        QuasaRelCard p1Hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(p1Hero);

        QuasaRelCard p2Hero = new QuasaRelCard(1, 1);
        GameModel.SetHero(p2Hero);

        p1Hero.curHealth = 20;
        p1Hero.attack = 4;
        GameModel.AddAlly(testCard);


        {
            // Card 67 is cast first and must end up attached to the hero before card 91 is
            // attached to the test card.
            QuasaRelCard temperedVenatus = new QuasaRelCard(67, CardSet.Prophecies, 0);
            GameModel.AddHand(temperedVenatus);

            GameModel.Cast(temperedVenatus);

            Assert.AreEqual(1, p1Hero.AttachedCardsCount());
        }



        QuasaRelCard divineC = new QuasaRelCard(91, CardSet.Fates, 0);
        GameModel.AddHand(divineC);
        GameModel.Cast(divineC);

        divineC.SetTarget(testCard);
        divineC.OnCast();


        Assert.AreEqual(1, testCard.AttachedCardsCount());


        testCard.Damage(99);
        GameModel.Update(10f);

        // The attachment's return to the deck and the single resource are both checked after the
        // same update.
        Assert.True(GameModel.DeckContains(divineC));
        Assert.AreEqual(1, GameModel.ResourcesCount());
    }
}
