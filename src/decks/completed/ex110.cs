/*
 * Checks that card 110, once cast and applied to a friendly ally, attaches to it and raises its
 * attack by 2 and its current health by 1, and that destroying the card returns both values to
 * what they were before.
 */
using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

public class ex110_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(110, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    [SharpUnit.Test] public void TestIncreaseAttackAndHealth()
    {
        QuasaRelCard ally = new QuasaRelCard(21, GameModel.myIndex);
        GameModel.AddAlly(ally);
        int attack = ally.attack;
        int health = ally.curHealth;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();
        Assert.True(ally.attachedCards.Contains(testCard));
        Assert.AreEqual(attack + 2, ally.attack);
        Assert.AreEqual(health + 1, ally.curHealth);
        // Damage of 99 is used to destroy the attached card outright, which must remove both
        // bonuses.
        testCard.Damage(99);
        Assert.AreEqual(attack, ally.attack);
        Assert.AreEqual(health, ally.curHealth);
    }
}
