/*
 * Tests for card 6. It is cast onto an enemy card through Cast, then SetTarget, then OnCast, in
 * that order, and the tests then check what the target has lost. One test covers cancelling the
 * targeting, one the plain cast, and several cover specific enemy cards: stealth, damage to the
 * hero, protector status, poison, and the stats of one copy out of two.
 */
using SharpUnit;

public class LayarianDiplomat_Test : TestCase
{
    private QuasaRelCard testCard;

    public LayarianDiplomat_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(6, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard enemy = new QuasaRelCard(43, 1);
        GameModel.AddAlly(enemy);

        GameModel.Cast(testCard);
        testCard.SetTarget(enemy);
        testCard.OnCast();

        // After a completed cast the card stays on the board as an ally.
        Assert.True(GameModel.AlliesContains(testCard));

        enemy.Damage(2);

        // The target then takes the full 2 damage, with nothing absorbing part of it.
        Assert.AreEqual(enemy.maxHealth - 2, enemy.curHealth);
    }

    [Test]
    public void TestCancel()
    {
        // An enemy ally must exist so that Cast enters the target state rather than resolving at
        // once.
        GameModel.AddAlly(new QuasaRelCard(21, 1));

        PlayerController playerController = new PlayerController();

        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);

        Assert.True(GameModel.CurGameState() == GameState.GameStateType.target);

        playerController.CancelTargeting();

        // Update(3) lets the cancel settle before the state is checked.
        testCard.Update(3);

        Assert.True(GameModel.CurGameState() == GameState.GameStateType.action);
        Assert.True(GameModel.AlliesContains(testCard));
    }

    [Test]
    public void TestRemoveStealth()
    {
        QuasaRelCard enemy = new QuasaRelCard(29, 1);
        GameModel.AddAlly(enemy);

        QuasaRelCard usCard1 = new QuasaRelCard(21, 0);
        GameModel.AddAlly(usCard1);

        // Before the cast, usCard1 cannot attack card 29; after targeting it with this card, it
        // can.
        Assert.False(enemy.CanBeAttackedBy(usCard1));

        GameModel.Cast(testCard);
        testCard.SetTarget(enemy);
        testCard.OnCast();

        Assert.True(enemy.CanBeAttackedBy(usCard1));
    }

    [Test]
    public void TestWithDeathbone()
    {
        QuasaRelCard enemyHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(enemyHero);


        QuasaRelCard enemy = new QuasaRelCard(41, 1);
        GameModel.AddAlly(enemy);

        GameModel.Cast(testCard);
        testCard.SetTarget(enemy);
        testCard.OnCast();

        // Damage(10, 0, enemyHero) with enemyHero as the source, followed by Update(10) so delayed
        // effects run. The hero must end at full health, so the cast removed whatever would have
        // hurt it.
        enemy.Damage(10, 0, enemyHero);
        enemy.Update(10);

        Assert.AreEqual(enemyHero.maxHealth, enemyHero.curHealth);
    }

    [Test]
    public void TestWithAeon()
    {
        QuasaRelCard enemyHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(enemyHero);


        QuasaRelCard enemy = new QuasaRelCard(40, 1);
        GameModel.AddAlly(enemy);
        // Card 40 starts as a protector and must stop being one once targeted.
        Assert.True(GameModel.CheckIsProtector(enemy));

        GameModel.Cast(testCard);
        testCard.SetTarget(enemy);
        testCard.OnCast();

        Assert.False(GameModel.CheckIsProtector(enemy));
    }

    [Test]
    public void TestWithCobraDemon()
    {
        QuasaRelCard enemyHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(enemyHero);
        // Both heroes are set, one with last argument 0 and one with 1.
        QuasaRelCard usHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(usHero);

        QuasaRelCard enemy = new QuasaRelCard(56, 1);
        GameModel.AddAlly(enemy);

        GameModel.Cast(testCard);
        testCard.SetTarget(enemy);
        testCard.OnCast();

        // GainHealth(10) keeps testCard alive through the attack so that isPoisoned can still be
        // read afterwards.
        testCard.GainHealth(10);

        // EndTurn comes before the enemy attacks testCard.
        GameModel.EndTurn();

        GameModel.Attack(enemy, testCard);

        Assert.False(testCard.isPoisoned);
    }

    [Test]
    public void TestWithSpark()
    {
        QuasaRelCard enemyHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(enemyHero);
        QuasaRelCard usHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(usHero);

        QuasaRelCard enemy = new QuasaRelCard(124, 1);
        GameModel.AddAlly(enemy);
        QuasaRelCard enemy2 = new QuasaRelCard(124, 1);
        GameModel.AddAlly(enemy2);

        Assert.AreEqual(2, enemy.attack);
        Assert.AreEqual(2, enemy.curHealth);

        GameModel.Cast(testCard);
        testCard.SetTarget(enemy);
        testCard.OnCast();

        // Only the targeted copy drops from 2/2 to 1/1; the untargeted copy, enemy2, must stay at
        // 2/2.
        Assert.AreEqual(1, enemy.attack);
        Assert.AreEqual(1, enemy.curHealth);

        Assert.AreEqual(2, enemy2.attack);
        Assert.AreEqual(2, enemy2.curHealth);
    }
}
