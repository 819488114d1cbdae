/*
 * A single test for card 141 of the Prophecies set. Side 0 lays three resources and side 1 lays
 * four, with turns ending between them. After that, casting the card and calling Update must raise
 * its durability and its attack by exactly 1 each.
 */
using UnityEngine;
using SharpUnit;

public class ex141_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex141_Test() : base()
    {
    }

    // Use this for initialization
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(141, CardSet.Prophecies);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(4, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(4, 1);
        GameModel.SetHero(hero2);


        QuasaRelCard ydwin = new QuasaRelCard(21, 0);
        GameModel.AddDeck(ydwin);


        QuasaRelCard isth_err = new QuasaRelCard(21, 0);
        GameModel.AddDeck(isth_err);

        // The sides end up with different resource counts, three against four, before testCard is
        // cast.
        GameModel.SetCurSide(0);
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.EndTurn();

        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.EndTurn();

        // The baselines are read before the card is played, so the asserts measure only the gain
        // that follows the cast.
        int startDur = testCard.durability;
        int startAtk = testCard.attack;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // The asserts read the card's values only after Update(5) has been called on it.
        testCard.Update(5);

        Assert.AreEqual(startDur + 1, testCard.durability);
        Assert.AreEqual(startAtk + 1, testCard.attack);
    }

}
