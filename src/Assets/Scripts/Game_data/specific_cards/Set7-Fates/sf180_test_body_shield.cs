/*
 * Checks, through the static GameModel, what card 93 does when cast twice after card 180 has been
 * cast. Allies on the board are expected to catch fire. The second cast is expected to leave fewer
 * allies and more graveyard entries.
 */
using UnityEngine;
using SharpUnit;

public class sf180_Test: TestCase {

    private QuasaRelCard testCard;

    public sf180_Test(){
    }

    public override void SetUp() {
        // A new model per run keeps state from earlier tests out of the static GameModel.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(180, CardSet.Fates, 0 );
        GameModel.AddHand(testCard);
    }

    public override void TearDown() {
    }

    [Test]
    public void TestAbility() {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.Cast(testCard);
        QuasaRelCard ally1 = new QuasaRelCard(42, 0);
        QuasaRelCard ally2 = new QuasaRelCard(42, 0);

		// Built here but added only after the first cast, so the first cast sees two allies and
		// the second sees three.
		QuasaRelCard ally3 = new QuasaRelCard(42, 0);

		GameModel.AddAlly(ally1);
		GameModel.AddAlly(ally2);


        QuasaRelCard fakeFlameFang = new QuasaRelCard(93, 0);
        GameModel.Cast(fakeFlameFang);
        fakeFlameFang.OnCast();
        GameModel.Update(20);
        Assert.AreEqual(2, GameModel.AlliesCount());
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(ally1.isOnFire);
        Assert.True(ally2.isOnFire);


        GameModel.AddAlly(ally3);
        GameModel.AddHand(fakeFlameFang);

        fakeFlameFang.OnCast();

        GameModel.Update(20);

        // Of the three allies only one is expected to remain, and the graveyard is expected to
        // grow by two.
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.AreEqual(3, GameModel.GraveyardCount());
        Assert.True(ally3.isOnFire);
    }

}
