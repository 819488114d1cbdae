/*
 * Tests card 39 of the Fates set, which SetUp puts in the player's hand on a new GameModel. Each
 * test seeds the decks (and in one test, heroes and an item), casts the card, and checks that each
 * side's single deck card went to its graveyard. It then reads the card's attack and current
 * health.
 */
using SharpUnit;
using UnityEngine;

public class sf039_Test : TestCase
{
    private QuasaRelCard testCard;

    public sf039_Test()
        : base()
    {
        // no-op
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(39, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
        // no-op
    }

    [Test]
    public void TestAbilityWithNoAllies()
    {
        // The second argument gives each side one deck card, which is why DeckCount and
        // EnemyDeckCount can both be checked below.
        GameModel.AddDeck(new QuasaRelCard(100, 0));
        GameModel.AddDeck(new QuasaRelCard(100, 1));

        GameModel.Cast(testCard);

        Assert.AreEqual(0, GameModel.DeckCount());
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.AreEqual(0, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(3, testCard.curHealth);
    }

    [Test]
    public void TestAbilityWithAllies()
    {
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 1));

        GameModel.Cast(testCard);

        Assert.AreEqual(0, GameModel.DeckCount());
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.AreEqual(0, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
        Assert.AreEqual(2, testCard.attack);
        Assert.AreEqual(3, testCard.curHealth);
    }

    [Test]
    public void TestAbilityWithBrimstone()
    {
        QuasaRelCard hero0 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero0);
        QuasaRelCard hero1 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero1);

        GameModel.AddDeck(new QuasaRelCard(185, 0));
        GameModel.AddDeck(new QuasaRelCard(54, CardSet.Fates, 1));
        GameModel.AddItem(new QuasaRelCard(165, 0));

        GameModel.Cast(testCard);

        Assert.AreEqual(0, GameModel.DeckCount());
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.AreEqual(0, GameModel.EnemyDeckCount());
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
        // Unlike the other two tests, this one ends at attack 4 and health 1 against 2 and 3. So
        // with these heroes, this item and these deck cards, the outcome shifts by +2 attack and
        // -2 health.
        Assert.AreEqual(4, testCard.attack);
        Assert.AreEqual(1, testCard.curHealth);
    }

}
