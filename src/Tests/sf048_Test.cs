/*
 * Creates a new GameModel and puts card 48 of the Fates set in hand. TestAbility runs no steps and
 * checks nothing.
 */
using SharpUnit;
using UnityEngine;

public class sf048_Test : TestCase
{
    private QuasaRelCard testCard;

    public sf048_Test()
        : base()
    {
        // no-op
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(48, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
        // no-op
    }

    [Test]
    public void TestAbility()
    {
        // no-op
    }
}
