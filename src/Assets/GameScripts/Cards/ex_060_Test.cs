/*
 * Tests card 60 of the Prophecies set: six side 0 resources give 6 mana, the card is added as an
 * ally and cast, and then offensiveTrap is cast. 4 mana is expected to remain.
 */
using UnityEngine;
using SharpUnit;

public class ex060_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(60, CardSet.Prophecies);
	}

	public override void TearDown() {}


	[Test]
	public void SampleTest()
    {
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(3, 1);
        GameModel.SetHero(enemyHero);
        QuasaRelCard offensiveTrap = new QuasaRelCard(85, 0);
        GameModel.AddHand(offensiveTrap);

        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        // Side 0 is made current before UpdateAvailableMana so that the six resources just added
        // are the ones counted.
        GameModel.SetCurSide(0);
        GameModel.UpdateAvailableMana();
        Assert.AreEqual(6, GameModel.availableMana);
        GameModel.AddAlly(testCard);
        GameModel.Cast(testCard);
        GameModel.Cast(offensiveTrap);

        Assert.AreEqual(4, GameModel.availableMana);
    }
}
