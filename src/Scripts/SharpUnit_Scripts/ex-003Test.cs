/*
 * Tests for card 3. Casting item card 67 on it attaches the item. Using its ability on that item
 * detaches it and sends it to a hand. Which hand receives the item depends on the item's
 * originalOwner.
 */
using SharpUnit;

public class MysticOfTheVale_Test : TestCase
{
    private QuasaRelCard testCard;

    public MysticOfTheVale_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(3, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestAbility()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard item = new QuasaRelCard(67, 1);

        item.SetTarget(testCard);
        item.OnCast();

        // OnCast with testCard as target is what puts the item into attachedCards.
        Assert.AreEqual(1, testCard.attachedCards.Count);

        testCard.SetTarget(item);
        testCard.OnUseAbility();

        Assert.AreEqual(0, testCard.attachedCards.Count);
        // With originalOwner left unset, the detached item goes to the enemy hand.
        Assert.True(GameModel.EnemyHandContains(item));
    }

    [Test]
    public void TestWithStolenCard()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard item = new QuasaRelCard(67, 1);
        // Setting originalOwner to 0, the same value as testCard's last constructor argument,
        // redirects the item to HandContains instead of the enemy hand.
        item.originalOwner = 0;

        item.SetTarget(testCard);
        item.OnCast();

        Assert.AreEqual(1, testCard.attachedCards.Count);

        testCard.SetTarget(item);
        testCard.OnUseAbility();

        Assert.AreEqual(0, testCard.attachedCards.Count);
        Assert.True(GameModel.HandContains(item));
    }
}
