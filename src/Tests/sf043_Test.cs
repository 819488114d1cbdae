/*
 * Tests card 43 of the Fates set, which can return to hand after it dies, depending on copies of
 * it in the graveyard. Most tests seed the graveyard, cast the card, kill it, then call
 * GameModel.Update with a time step so pending effects finish before counts are read. With two
 * copies seeded, death by Damage returns a card to hand. With none, or when killed by an enemy
 * attack, the hand stays empty. Other tests add an item, a cast that affects the board, and a copy
 * taken from the enemy.
 */
using SharpUnit;
using UnityEngine;

public class sf043_Test : TestCase
{
    private QuasaRelCard testCard;

    public sf043_Test()
        : base()
    {
        // no-op
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(43, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
        // no-op
    }

    [Test]
    public void TestAbility()
    {
        // Two copies in the graveyard meet the condition here; TestNoAbility seeds none and its
        // hand stays empty.
        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));
        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));
        
        GameModel.Cast(testCard);
        testCard.Damage(10);
        GameModel.Update(5);

        // A hand of 1 and a graveyard of 2 rather than 3 show the dying card left the graveyard
        // again instead of staying there.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.AreEqual(2, GameModel.GraveyardCount());
    }

    [Test]
    public void TestAbilityWithWrathOfForest()
    {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));

        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));
        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));
        
        GameModel.Cast(testCard);

        QuasaRelCard wrath = new QuasaRelCard(167, 0);
        GameModel.AddItem(wrath);

        // Six hand cards before the death make the gain show as a count of 7.
        GameModel.AddHand(new QuasaRelCard(21, 0));
        GameModel.AddHand(new QuasaRelCard(21, 0));
        GameModel.AddHand(new QuasaRelCard(21, 0));
        GameModel.AddHand(new QuasaRelCard(21, 0));
        GameModel.AddHand(new QuasaRelCard(21, 0));
        GameModel.AddHand(new QuasaRelCard(21, 0));

        QuasaRelCard deckCard = new QuasaRelCard(22, 0);
        GameModel.AddDeck(deckCard);

        Assert.AreEqual(6, GameModel.HandCount());
        
        testCard.Damage(10);
        GameModel.Update(5);

        Assert.AreEqual(7, GameModel.HandCount());
        // The hand reaches 7, but the deck card is not in it, so the seventh card did not come
        // from a draw.
        Assert.False(GameModel.HandContains(deckCard));
        Assert.AreEqual(2, GameModel.GraveyardCount());
    }

    [Test]
    public void TestAbilityWithTidalWave()
    {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));

        // Only one copy is seeded here, against two elsewhere, yet testCard is still found in hand
        // below.
        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));

        GameModel.AddAlly(new QuasaRelCard(26, CardSet.Prophecies, 0));
        
        GameModel.Cast(testCard);

        Assert.AreEqual(0, GameModel.HandCount());
        QuasaRelCard tidalWave = new QuasaRelCard(93, 0);
        GameModel.Cast(tidalWave);
        tidalWave.OnCast();
        
        GameModel.Update(20);

        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(testCard));
        Assert.AreEqual(3, GameModel.GraveyardCount());
    }

    [Test]
    public void TestAbilityWithStolenCryptspawn()
    {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));

        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));
        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));
        // This copy is made for the other side and is taken into the player's hand by the card
        // cast next, then played as the player's ally.
        QuasaRelCard enemyCard = new QuasaRelCard(43, CardSet.Fates, 1);
        GameModel.AddDeck(enemyCard);

        QuasaRelCard orbStealer = new QuasaRelCard(125, 0);
        GameModel.AddHand(orbStealer);
        GameModel.Cast(orbStealer);

        Assert.True(GameModel.HandContains(enemyCard));
        GameModel.Cast(enemyCard);

        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.AlliesContains(enemyCard));

        QuasaRelCard tidalWave = new QuasaRelCard(93, 0);
        GameModel.Cast(tidalWave);
        tidalWave.OnCast();

        GameModel.Update(20);

        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(testCard));

        // The taken copy goes back to the enemy's hand, not the player's. The enemy graveyard
        // stays empty, so it did not stay dead.
        Assert.AreEqual(1, GameModel.EnemyHandCount());
        Assert.True(GameModel.EnemyHandContains(enemyCard));

        Assert.AreEqual(4, GameModel.GraveyardCount());
        Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
    }

    #region Tests that should not trigger ability

    [Test]
    public void TestNoAbility()
    {
        GameModel.Cast(testCard);
        testCard.Damage(10);
        GameModel.Update(5);

        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(1, GameModel.GraveyardCount());
    }
    
    [Test]
    public void TestAbilityWithAttack()
    {
        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));
        GameModel.AddGraveyard(new QuasaRelCard(43, CardSet.Fates, 0));
        
        GameModel.Cast(testCard);

        QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemyAlly);
        enemyAlly.attack = 10;
        // Dying to an ally's attack instead of to Damage must not return the card: the hand stays
        // at 0 and the graveyard holds all 3 copies.
        GameModel.Attack(enemyAlly, testCard);

        GameModel.Update(10);

        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(3, GameModel.GraveyardCount());
    }

    #endregion
}
