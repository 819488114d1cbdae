/*
 * Tests card 113 on a readied friendly ally. Casting it adds 1 attack, leaves the number of
 * action-ready cards unchanged at 1, and lets the ally attack an enemy ally without losing health.
 * At the end of the turn the card goes to the graveyard and the bonus is gone.
 */
using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

public class ex113_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(113, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    [SharpUnit.Test] public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(1, GameModel.myIndex);
        GameModel.SetHero(hero);
        // Opponent's:
        QuasaRelCard opponentHero = new QuasaRelCard(1, GameModel.otherIndex);
        GameModel.SetHero(opponentHero);

        QuasaRelCard ally = new QuasaRelCard(26, GameModel.myIndex);
        GameModel.AddAlly(ally);
        int attackBefore = ally.attack;
        // So the ally can use its abilities 
        ally.MakeReadied();

        // Create an ally from the opponent
        QuasaRelCard enemyAlly = new QuasaRelCard(29, GameModel.otherIndex);
        GameModel.AddAlly(enemyAlly);

        GameModel.GetActionReadyCards();
        // With one readied ally and no other actions, exactly one card is highlighted; the same
        // count after casting shows the card adds no action of its own.
        Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.GetActionReadyCards();
        Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);

        Assert.AreEqual(attackBefore + 1, ally.attack);
        GameModel.Attack(ally, enemyAlly);
        // Ambush means no damage taken.
        Assert.AreEqual(ally.maxHealth, ally.curHealth);

        GameModel.EndTurn();
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(attackBefore, ally.attack);
    }
}
