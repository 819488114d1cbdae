/*
 * Creates a new GameModel and puts card 44 of the Fates set in hand. TestAbility has no steps or
 * asserts.
 */
using SharpUnit;
using UnityEngine;

public class sf044_Test : TestCase
{
    private QuasaRelCard testCard;

    public sf044_Test()
        : base()
    {
        // no-op
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(44, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
        // no-op
    }

    [Test]
    public void TestAbility()
    {
    }
}
