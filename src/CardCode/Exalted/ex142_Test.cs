/*
 * One test for card 142 of the Prophecies set: after side 1 plays testCard2 and the turn passes,
 * the ability aimed at that card must take exactly 2 durability from it.
 */
using UnityEngine;
using SharpUnit;

public class ex142_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex142_Test() : base()
    {
    }

    // Use this for initialization
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(142, CardSet.Prophecies);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 10;
        QuasaRelCard hero2 = new QuasaRelCard(5, 1);
        GameModel.SetHero(hero2);

        // Side 1 casts testCard2. EndTurn then passes play to side 0 before testCard is cast.
        GameModel.SetCurSide(1);

        QuasaRelCard testCard2 = new QuasaRelCard(164, 1);
        GameModel.AddHand(testCard2);
        GameModel.Cast(testCard2);

        int startDur = testCard2.durability;
        GameModel.EndTurn();

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        testCard.Update(5);

        // The target is set before OnUseAbility. The assert expects durability to drop by exactly
        // 2, for example from 5 to 3.
        testCard.SetTarget(testCard2);
        testCard.OnUseAbility();

        Assert.AreEqual(startDur - 2, testCard2.durability);
    }


}
