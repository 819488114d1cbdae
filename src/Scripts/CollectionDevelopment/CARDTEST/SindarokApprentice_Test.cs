/*
 * Gives each test a fresh model with card 98 of the Fates set already in side 0's hand before the
 * test runs.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class SindarokApprentice_Test : TestCase {

	public SindarokApprentice_Test() {
	}

    private QuasaRelCard testCard = null;



    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(98, CardSet.Fates, 0);


        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {

    }
}
