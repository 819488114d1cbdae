/*
 * Tests card 93 through its draw-then-return sequence. The first test draws three cards from a
 * five-card deck and returns them one pick at a time, checking target counts of 3 and then 2. It
 * also checks that ally 29's stats move from 2/4 to 3/5 once shadow energy is reported. The second
 * test checks that the three bottom draws bring the pixie back into hand.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class GlassChaliceOfKnowing_Test : TestCase {

	public GlassChaliceOfKnowing_Test() {
	}

    private QuasaRelCard testCard = null;



    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(93, CardSet.Fates, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbilityWithLyraAndIoVoid() {
        {
            //creates the heroes
            QuasaRelCard lyraEst = new QuasaRelCard(10, CardSet.Fates, 0);
            GameModel.SetHero(lyraEst);

            QuasaRelCard lyraIt = new QuasaRelCard(10, CardSet.Fates, 1);
            GameModel.SetHero(lyraIt);



            //makes this a player one turn
            GameModel.EndTurn();
        }



        QuasaRelCard ioVoid_est = new QuasaRelCard(77, CardSet.Prophecies, 1);
        QuasaRelCard ioVoid_it = new QuasaRelCard(29, CardSet.Prophecies, 1);

        GameModel.AddHand(ioVoid_est);
        GameModel.AddHand(ioVoid_it);

        GameModel.Cast(ioVoid_est);
        GameModel.Cast(ioVoid_it);


        GameModel.EndTurn();


        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));

        Assert.AreEqual(0, GameModel.HandCount());

        GameModel.AddItem(testCard);
        Assert.AreEqual(0, testCard.NumberOfTargets());

        GameModel.Cast(testCard);
        // Cast then Update runs the draw step, and the empty hand becomes three cards.
        GameModel.Update(10f);

        Assert.AreEqual(3, GameModel.HandCount());
        GameModel.Cast(testCard, true);


        // Three targets, all of them new, since the hand was empty before the draw.
        Assert.AreEqual(3, testCard.GetAbilityTargets().Count);
        testCard.SetTarget(GameModel.GetHand(0));
        testCard.OnUseAbility();

        Assert.AreEqual(2, GameModel.HandCount());
        Assert.AreEqual(2, ioVoid_it.attack);
        Assert.AreEqual(4, ioVoid_it.curHealth);

        GameModel.Update(10f);
        GameModel.Cast(testCard, true);


        Assert.AreEqual(2, testCard.GetAbilityTargets().Count);
        testCard.SetTarget(GameModel.GetHand(0));
        testCard.OnUseAbility();

        // OnUseAbility only sets the flag on the second pick, so the test raises the shadow-energy
        // event itself before checking ally 29.
        Assert.True(GameModel.gameData.usedShadowEnergy);
        GameModel.OnUsedShadowEnergy(testCard);

        GameModel.Update(10f);

        Assert.AreEqual(0, GameModel.HandCount());
        // Ally 29 moves from 2/4 to 3/5 after the event and an update.
        Assert.AreEqual(3, ioVoid_it.attack);
        Assert.AreEqual(5, ioVoid_it.curHealth);
    }

    [Test]
    public void TestAbilityWithZailsHymn() {
        {
            //creates the heroes
            QuasaRelCard lyraEst = new QuasaRelCard(10, CardSet.Fates, 0);
            GameModel.SetHero(lyraEst);

            QuasaRelCard lyraIt = new QuasaRelCard(10, CardSet.Fates, 1);
            GameModel.SetHero(lyraIt);
        }

        GameModel.AddItem(testCard);

        QuasaRelCard sylvanPixie = new QuasaRelCard(22, 0);
        GameModel.AddAlly(sylvanPixie);


        QuasaRelCard res = new QuasaRelCard(21, 0);

        for (int i = 0; i < 100; ++i)
        {
            // Cards 23 to 122 fill the deck ahead of res, which is added last.
            GameModel.AddDeck(new QuasaRelCard(23 + i, 0));
        }

        GameModel.AddDeck(res);


        //makes this a player one turn
        GameModel.EndTurn();


        QuasaRelCard zailsHymn = new QuasaRelCard(99, CardSet.Fates, 1);
        GameModel.Cast(zailsHymn);

        zailsHymn.SetTarget(sylvanPixie);
        zailsHymn.OnCast();

        Assert.False(sylvanPixie.CanAttack());



        QuasaRelCard mechaniforce = new QuasaRelCard(156, 1);
        GameModel.Cast(mechaniforce);
        mechaniforce.SetTarget(zailsHymn);
        mechaniforce.OnCast();

        GameModel.EndTurn();


        // The turn end drew res, not the pixie, leaving one card in hand.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.False(GameModel.HandContains(sylvanPixie));
        Assert.True(GameModel.HandContains(res));

        GameModel.Cast(testCard);
        GameModel.Update(10f);

        // The three bottom draws take the hand from 1 to 4 and include the pixie.
        Assert.AreEqual(4, GameModel.HandCount());
        Assert.True(GameModel.HandContains(sylvanPixie));
    }
}
