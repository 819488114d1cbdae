/*
 * Tests the card built in SetUp as an attachment. Cast onto an ally, it must appear in that ally's
 * attached cards. An ally attacking the holder then loses the holder's attack plus 2 more health.
 * A hit of 10 fire damage on the holder leaves its health at its maximum.
 */
using UnityEngine;

public class ex061_Test : SharpUnit.TestCase
{
    QuasaRelCard testCard;

    public ex061_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(61, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestAttach()
    {
        // setup
        GameModel.AddHand(testCard);

        QuasaRelCard table = new QuasaRelCard(21);
        GameModel.AddAlly(table);
        // All three health fields are set to 20, so the later asserts compare against known values
        // rather than the card's own defaults.
        table.curHealth = 20;
        table.maxHealth = 20;
        table.baseHealth = 20;

        // action 1
        GameModel.Cast(testCard);
        // The target is chosen before OnCast runs the effect, so the effect has a holder to attach
        // to.
        testCard.SetTarget(table);
        testCard.OnCast();

        // confirm 1
        SharpUnit.Assert.AreEqual(1, table.attachedCards.Count);


        // setup
        QuasaRelCard friend = new QuasaRelCard(21, 1);
        // The expected value follows from the second assert. With 20 health and a holder attack of
        // 3, for example, the friend ends at 20 - 3 - 2 = 15: the holder's attack plus an extra 2.
        GameModel.AddAlly(friend);
        friend.curHealth = 20;
        friend.maxHealth = 20;
        friend.baseHealth = 20;
        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);
        enemy.curHealth = 20;
        enemy.maxHealth = 20;
        enemy.baseHealth = 20;

        // action 2
        GameModel.Attack(friend, table);

        // confirm 2
        SharpUnit.Assert.AreEqual(friend.maxHealth - table.attack - 2, friend.curHealth);


        // action 3
        table.curHealth = table.maxHealth;
        // Health is refilled first so this assert sees only this hit. After 10 fire damage,
        // curHealth must still equal maxHealth, so the fire damage has no net effect.
        table.Damage(10, 0, null, false, false, AttackTypeEnum.Fire);

        // confirm 3
        SharpUnit.Assert.AreEqual(table.maxHealth, table.curHealth);
    }
}
