/*
 * One test for card 144 of the Prophecies set as the hero's weapon. A hero attack must deal the
 * card's attack plus 1 damage. GetSummoningCost must report castCost plus 1 for ally cards built
 * with either second argument, 0 or 1.
 */
using UnityEngine;
using SharpUnit;

public class ex144_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex144_Test() : base()
    {
    }

    // Use this for initialization
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(144, CardSet.Prophecies);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(4, 0);
        GameModel.SetHero(hero);

        QuasaRelCard testCard2 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(testCard2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // The expected health is maxHealth minus attack minus 1. With maxHealth 5 and attack 2,
        // curHealth must be 2.
        GameModel.Attack(hero, testCard2);

        Assert.AreEqual(testCard2.maxHealth - testCard.attack - 1, testCard2.curHealth);

        // Summoning cost increase for allies
        QuasaRelCard testCard3 = new QuasaRelCard(21, 0);
        GameModel.AddHand(testCard3);
        int cost = testCard3.castCost;

        QuasaRelCard testCard4 = new QuasaRelCard(21, 1);
        GameModel.AddHand(testCard4);
        int cost2 = testCard4.castCost;

        // GetSummoningCost is compared with each card's own castCost, and the +1 applies to both
        // cards.
        Assert.AreEqual(cost + 1, GameModel.GetSummoningCost(testCard3));
        Assert.AreEqual(cost2 + 1, GameModel.GetSummoningCost(testCard4));
    }
}
