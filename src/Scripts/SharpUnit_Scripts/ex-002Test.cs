/*
 * Tests for the card built as QuasaRelCard(2, CardSet.Prophecies, 0). They check that its attack
 * does one extra damage against a higher-cost card, and that the extra damage is not applied when
 * it defends or when it hits a hero. SetUp replaces the static GameModel.model before every test,
 * so cards added by one test never leak into the next.
 */
using SharpUnit;

public class ex002_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex002_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(2, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestAbility()
    {
        GameModel.AddAlly(testCard);

        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);
        enemy.castCost = 1;
        enemy.attack = 0;
        enemy.maxHealth = 10;
        enemy.curHealth = 10;

        // Base attack is 3, so attacking the castCost 1 card should take exactly 10 - 3 = 7
        // health.
        Assert.AreEqual(3, testCard.attack);
        GameModel.Attack(testCard, enemy);
        Assert.AreEqual(enemy.maxHealth - testCard.attack, enemy.curHealth);

        // Health is restored so the second hit is measured from 10 again; with castCost 5 the
        // expected result is 10 - 3 - 1 = 6.
        enemy.curHealth = enemy.maxHealth;
        enemy.castCost = 5;
        GameModel.Attack(testCard, enemy);
        Assert.AreEqual(enemy.maxHealth - testCard.attack - 1, enemy.curHealth);

    }

    [Test]
    public void TestNoBonusOnDefend()
    {
        GameModel.AddAlly(testCard);

        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);
        enemy.castCost = 5;
        enemy.attack = 0;
        enemy.maxHealth = 10;
        enemy.curHealth = 10;

        Assert.AreEqual(3, testCard.attack);
        // Here the enemy attacks, yet the enemy's own health is checked: damage dealt back by the
        // defending card stays at 10 - 3 = 7 despite castCost 5.
        GameModel.Attack(enemy, testCard);
        Assert.AreEqual(enemy.maxHealth - testCard.attack, enemy.curHealth);
    }

    [Test]
    public void TestNoBonusOnHero()
    {
        GameModel.AddAlly(testCard);

        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);

        // The hero's loss must equal plain attack, with no extra point.
        GameModel.Attack(testCard, enemyHero);
        Assert.AreEqual(enemyHero.maxHealth - testCard.attack, enemyHero.curHealth);

    }

}
