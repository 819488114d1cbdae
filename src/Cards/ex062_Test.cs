/*
 * Checks that casting the card built in SetUp puts the resource card a into the hand and gives the
 * hero one more shadow energy. ResourcesCount still reports 3 afterwards.
 */
using UnityEngine;

public class ex062_Test : SharpUnit.TestCase
{
    QuasaRelCard testCard;

    public ex062_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(62, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestUse()
    {
        GameModel.SetCurSide(0);
        QuasaRelCard a = new QuasaRelCard(22);
        QuasaRelCard b = new QuasaRelCard(26);
        QuasaRelCard c = new QuasaRelCard(47);
        GameModel.AddResource(a);
        GameModel.AddResource(b);
        GameModel.AddResource(c);
        // These baseline asserts fix three resources and an empty hand before anything is cast.
        SharpUnit.Assert.AreEqual(3, GameModel.ResourcesCount());
        SharpUnit.Assert.AreEqual(0, GameModel.HandCount());

        QuasaRelCard hero = new QuasaRelCard(5);
        GameModel.SetHero(hero);
        // prevShadow is read before the cast, so the later +1 check measures only the cast's
        // effect.
        int prevShadow = hero.shadowEnergy;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        hero.Update(5);
        // The hand starts empty and adding testCard makes it 1. A final count of 1 with a inside
        // means the cast took testCard out of the hand and a came in.
        SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
        SharpUnit.Assert.True(GameModel.HandContains(a));
        SharpUnit.Assert.AreEqual(prevShadow + 1, hero.shadowEnergy);
        SharpUnit.Assert.AreEqual(3, GameModel.ResourcesCount());
    }
}
