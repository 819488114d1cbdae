/*
 * Gives each test a fresh model with card 90 of the Fates set already in side 0's hand, so every
 * test starts from the same state.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using SharpUnit;
using HiddenObjective;

public class DrangisLordOfTheHunt_Test : TestCase {

	public DrangisLordOfTheHunt_Test() {
	}

    private QuasaRelCard testCard = null;



    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(90, CardSet.Fates, 0);


        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility() {

    }
}
