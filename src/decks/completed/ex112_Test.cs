/*
 * Exercises card 112, an artifact that lowers opposing allies' health by 1. The first test checks
 * that the penalty appears after casting and disappears once the artifact is destroyed. The second
 * checks that its action is only highlighted once the acting hero has 3 shadow energy, and that
 * using it spends all of that energy. The third checks that friendly allies keep their health.
 */
using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

public class ex112_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(112, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    [SharpUnit.Test] public void reducedBy1Health()
    {
        QuasaRelCard hero = new QuasaRelCard(1, GameModel.myIndex);
        QuasaRelCard hero2 = new QuasaRelCard(1, GameModel.otherIndex);
        GameModel.SetHero(hero);
        GameModel.SetHero(hero2);

        QuasaRelCard ally = new QuasaRelCard(21, GameModel.otherIndex);
        QuasaRelCard ally2 = new QuasaRelCard(22, GameModel.otherIndex);
        GameModel.AddAlly(ally);
        GameModel.AddAlly(ally2);

        GameModel.SetCurSide(GameModel.myIndex);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // Expected values assume 1 is taken from each ally: 4 becomes 3 and 2 becomes 1, matching
        // the restored values asserted after destruction.
        ally.Update(5); // Update the opposing allies
        ally2.Update(5);
        Assert.AreEqual(3, ally.curHealth);
        Assert.AreEqual(1, ally2.curHealth);

        GameModel.EndTurn();
        testCard.Damage(99);   // Destroy the artifact
        testCard.Update(2);    // Updates are needed here to update the health.
        Assert.AreEqual(4, ally.curHealth);    // Artifact gone: health restored.
        Assert.AreEqual(2, ally2.curHealth);
    }

    [SharpUnit.Test] public void destroyContaminatedWell()
    {
        QuasaRelCard hero = new QuasaRelCard(1, GameModel.myIndex);
        QuasaRelCard hero2 = new QuasaRelCard(1, GameModel.otherIndex);
        GameModel.SetHero(hero);
        GameModel.SetHero(hero2);

        // Our hero's 2 energy is below the 3 the action costs.
        hero.shadowEnergy = 2;

        GameModel.SetCurSide(GameModel.myIndex);

        GameModel.AddItem(testCard);
        GameModel.EndTurn();
        GameModel.GetActionReadyCards();
        Assert.False(GameModel.gameData.highlightedCards.Contains(testCard));   // Not enough shadow energy.

        GameModel.GameStateActivate(GameState.GameStateType.action);
        // After the turn has passed, the other side's hero gets exactly 3 energy, the full cost,
        // so both the highlight and the drop to 0 depend on paying all 3.
        hero2.shadowEnergy = 3;

        GameModel.GetActionReadyCards();
        Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));    // Enough shadow (3) energy, can use ability

        // Casting the artifact here runs its action, which puts it in the graveyard and takes the
        // 3 energy.
        GameModel.Cast(testCard);   // Destroy the artifact
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(0, hero2.shadowEnergy); // All shadow energy used.
    }

    [SharpUnit.Test] public void TestWithShard()
    {
        QuasaRelCard shadowHero = new QuasaRelCard(1, GameModel.myIndex);
        QuasaRelCard voidHero = new QuasaRelCard(1, GameModel.otherIndex);
        GameModel.SetHero(shadowHero);
        GameModel.SetHero(voidHero);

        QuasaRelCard voidShardTest = new QuasaRelCard(128, GameModel.myIndex);
        GameModel.AddHand(voidShardTest);
        GameModel.Cast(voidShardTest);

        QuasaRelCard noviceTest = new QuasaRelCard(21, GameModel.myIndex);
        GameModel.AddHand(noviceTest);
        GameModel.Cast(noviceTest);
        // A baseline of 1 health is recorded before the artifact enters, so any drop afterwards
        // would show that it affects our own side.
        Assert.AreEqual(1, noviceTest.curHealth);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // Own allies are not affected by the artifact.
        Assert.AreEqual(1, noviceTest.curHealth);
        // The ally must still be in play; at 1 health, any penalty applied to our side would have
        // shown here.
        Assert.True(GameModel.AlliesContains(noviceTest));
    }
}
