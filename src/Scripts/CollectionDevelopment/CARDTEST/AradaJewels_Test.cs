/*
 * Tests card 97 of the Fates set on a side-1 ally. After the cast the ally is at 4 attack and 5
 * health, and hero p2 stays at 30 through a turn end. Casting card 126 on that ally and advancing
 * 20 seconds then drops p2 to 26.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class AradaJewels_Test : TestCase {

	public AradaJewels_Test() {
	}

    private QuasaRelCard testCard = null;



    public override void SetUp()
    {
        // A fresh model per test, so heroes, decks and turns do not carry over between tests.
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(97, CardSet.Fates, 1);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestWithMindControl() {
        QuasaRelCard p1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(p1);

        QuasaRelCard p2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(p2);

        GameModel.AddDeck(testCard);

        GameModel.EndTurn();



        QuasaRelCard en = new QuasaRelCard(21, 1);
        GameModel.AddAlly(en);

        GameModel.AddHand(testCard);
        testCard.SetTarget(en);
        testCard.OnCast();

        Assert.AreEqual(30, p2.curHealth);
        Assert.AreEqual(4, en.attack);
        Assert.AreEqual(5, en.curHealth);

        GameModel.EndTurn();
        Assert.AreEqual(30, p2.curHealth);



        QuasaRelCard amp = new QuasaRelCard(126, 0);
        GameModel.AddHand(amp);

        amp.SetTarget(en);
        amp.OnCast();

        p2.Update(20f);
        Assert.AreEqual(26, p2.curHealth);
    }

}
