/*
 * Tests for card 5, using the List returned by GetAttackTargets. One test checks that a card added
 * after EndTurn cannot attack yet, even though it is not fully exhausted. The other checks that a
 * low-health card gets no attack targets while a healthier one does.
 */
using System.Collections.Generic;
using SharpUnit;

public class BraxnorianSoldier_Test : TestCase
{
    private QuasaRelCard testCard;

    public BraxnorianSoldier_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(5, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestNoHaste()
    {
        GameModel.AddAlly(testCard);
        GameModel.EndTurn();

        QuasaRelCard enemy = new QuasaRelCard(25, 1);
        GameModel.AddAlly(enemy);

        // The card is only effectively exhausted: CanAttack is false while isFullyExhausted stays
        // false.
        Assert.False(enemy.CanAttack());
        Assert.False(enemy.isFullyExhausted);
        Assert.True(enemy.isEffectivelyExhausted());
    }

    [Test]
    public void TestCantAttack()
    {
        GameModel.AddAlly(testCard);

        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        // Health 1 versus 5 is the difference under test: after EndTurn the first gets zero attack
        // targets and the second gets one.
        enemy.curHealth = 1;
        GameModel.AddAlly(enemy);

        QuasaRelCard enemyTwo = new QuasaRelCard(21, 1);
        enemyTwo.curHealth = 5;
        GameModel.AddAlly(enemyTwo);

        GameModel.EndTurn();

        List<QuasaRelCard> targets = GameModel.GetAttackTargets(enemy);
        Assert.AreEqual(0, targets.Count);

        targets = GameModel.GetAttackTargets(enemyTwo);
        Assert.AreEqual(1, targets.Count);
    }
}
