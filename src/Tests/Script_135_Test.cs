/*
 * Fixture for Lands card 135: a fresh game model and card are built before each test.
 */
using UnityEngine;
using SharpUnit;

public class LostLands135_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public override void SetUp()
    {
        // Replacing the static model first keeps state from earlier tests from carrying over.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(135, CardSet.Lands, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestAbility()
    {
    }
}
