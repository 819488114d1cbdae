/*
 * Tests for card 8. They check that damage from an attack on it is cut, that direct Damage calls
 * are not cut, and that a second copy of the card raises both copies' attack.
 */
using SharpUnit;

public class RiderOfEllos_Test : TestCase
{
    private QuasaRelCard testCard;

    public RiderOfEllos_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(8, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestDamageReduction()
    {
        GameModel.AddAlly(testCard);

        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);

        QuasaRelCard archer = new QuasaRelCard(194, 1);
        GameModel.AddItem(archer);
        
        // The archer's attack is asserted as 2, and testCard must then lose only 1 when enemyHero
        // attacks it.
        Assert.AreEqual(2, archer.attack);
        GameModel.Attack(enemyHero, testCard);

        Assert.AreEqual(testCard.maxHealth - 1, testCard.curHealth);
    }

        [Test]
    public void TestDamageNotReduced()
    {
        GameModel.AddAlly(testCard);
        // A direct Damage(2) call takes the full 2, so the reduction does not cover this path.
        testCard.Damage(2);
        Assert.AreEqual(testCard.maxHealth - 2, testCard.curHealth);
    }

    [Test]
    public void TestBuffedByAlly()
    {
        GameModel.AddAlly(testCard);

        int startingAttack = testCard.attack;

        // An unrelated ally added with last argument 0 leaves attack unchanged.
        GameModel.AddAlly(new QuasaRelCard(21, 0));

        Assert.AreEqual(startingAttack, testCard.attack);

        QuasaRelCard card = new QuasaRelCard(8, CardSet.Prophecies, 0);
        GameModel.AddAlly(card);

        // A second copy of card 8 gives +1 attack to both copies.
        Assert.AreEqual(startingAttack + 1, testCard.attack);
        Assert.AreEqual(startingAttack + 1, card.attack);
    }
}
