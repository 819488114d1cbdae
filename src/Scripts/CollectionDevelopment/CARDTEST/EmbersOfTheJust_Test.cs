/*
 * Tests card 94 cast on an ally and then used again. On an ally it sets that ally on fire and
 * still lets it use its ability, while hero p1 drops from 30 to 29 across the next turn end. After
 * card 156 targets it, its own ability deals 4 to hero p2. The second test repeats this with ally
 * 53 and item 180 in play, where the ability leaves p2's health unchanged.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class EmbersOfTheJust_Test : TestCase {

	public EmbersOfTheJust_Test() {
	}

    private QuasaRelCard testCard = null;



    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(94, CardSet.Fates, 0);


        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestOnAlly() {

        QuasaRelCard p1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(p1);

        QuasaRelCard p2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(p2);


        for (int i = 0; i < 3; ++i)
        {
            GameModel.AddDeck(new QuasaRelCard(21, 0));
        }

        for (int i = 0; i < 3; ++i)
        {
            GameModel.AddDeck(new QuasaRelCard(21, 1));
        }


        GameModel.EndTurn();


        QuasaRelCard er = new QuasaRelCard(17, CardSet.Prophecies, 1);
        GameModel.AddAlly(er);


        // Readied first, so the ally can use its ability before card 94 is involved.
        er.MakeReadied();
        Assert.True(er.CanUseAbility());

        GameModel.EndTurn();


        GameModel.Cast(testCard);
        testCard.SetTarget(er);
        testCard.OnCast();

        Assert.AreEqual(30, p1.curHealth);
        GameModel.EndTurn();


        Assert.True(er.isOnFire);
        Assert.True(er.CanUseAbility());

        Assert.AreEqual(29, p1.curHealth);
        Assert.AreEqual(30, p2.curHealth);

        GameModel.EndTurn();

        // Recorded so the damage check is relative: if p2 is at 30 here, 26 is expected.
        int aoint = p2.curHealth;

        {
            QuasaRelCard mf = new QuasaRelCard(156, 0);
            GameModel.AddHand(mf);
            GameModel.Cast(mf);
            mf.SetTarget(testCard);
            mf.OnCast();
        }

        Assert.True(testCard.CanUseAbility());

        // Cast with true, followed by OnUseAbility, takes the ability path instead of the plain
        // cast and OnCast pair.
        GameModel.Cast(testCard, true);
        testCard.SetTarget(p2);
        testCard.OnUseAbility();

        Assert.AreEqual(aoint - 4, p2.curHealth);
    }

    [Test]
    public void TestOnHeroWithSpelleaters() {

        QuasaRelCard p1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(p1);

        QuasaRelCard p2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(p2);


        QuasaRelCard sf = new QuasaRelCard(53, 1);
        GameModel.AddAlly(sf);

        sf.MakeReadied();
        GameModel.EndTurn();


        QuasaRelCard bt = new QuasaRelCard(180, 1);
        GameModel.AddItem(bt);

        Assert.True(sf.CanUseAbility());

        GameModel.EndTurn();


        int aoint = p2.curHealth;

        GameModel.Cast(testCard);
        testCard.SetTarget(sf);
        testCard.OnCast();


        {
            QuasaRelCard mf = new QuasaRelCard(156, 0);
            GameModel.AddHand(mf);
            GameModel.Cast(mf);
            mf.SetTarget(testCard);
            mf.OnCast();
        }

        Assert.True(testCard.CanUseAbility());

        GameModel.Cast(testCard, true);
        testCard.SetTarget(p2);
        testCard.OnUseAbility();


        // Unchanged health means the ability's damage did not land while ally 53 and item 180 are
        // in play.
        Assert.AreEqual(aoint, p2.curHealth);
    }
}
