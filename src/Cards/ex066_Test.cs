/*
 * Tests the card from SetUp as an item that responds to other cards being cast. Once it is in
 * play, each cast reported through GameModel.OnCardCast costs the enemy hero health, and the first
 * one leaves the own hero at full health. The test casts three attachments over two turns and
 * tracks both heroes' health against starting values.
 */
using UnityEngine;

public class ex066_Test : SharpUnit.TestCase
{
    QuasaRelCard testCard;

    public ex066_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(66, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestUse()
    {
        // setup
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        QuasaRelCard enemyHero = new QuasaRelCard(18, 1);
        GameModel.SetHero(hero);
        GameModel.SetHero(enemyHero);

        QuasaRelCard target = new QuasaRelCard(26);
        QuasaRelCard target2 = new QuasaRelCard(47, 1);
        GameModel.AddAlly(target);
        GameModel.AddAlly(target2);

        QuasaRelCard kiss = new QuasaRelCard(67, 1);
        QuasaRelCard fire = new QuasaRelCard(66, 1);
        QuasaRelCard creative = new QuasaRelCard(154, 0);
        GameModel.AddHand(kiss);
        GameModel.AddHand(fire);
        GameModel.AddHand(creative);

        QuasaRelCard deck = new QuasaRelCard(22);
        QuasaRelCard deck2 = new QuasaRelCard(22);
        QuasaRelCard deck3 = new QuasaRelCard(22);
        QuasaRelCard deck4 = new QuasaRelCard(22);
        GameModel.AddDeck(deck);
        GameModel.AddDeck(deck2);
        GameModel.AddDeck(deck3);
        GameModel.AddDeck(deck4);

        QuasaRelCard enemyDeck = new QuasaRelCard(44, 1);
        QuasaRelCard enemyDeck2 = new QuasaRelCard(44, 1);
        QuasaRelCard enemyDeck3 = new QuasaRelCard(44, 1);
        GameModel.AddDeck(enemyDeck);
        GameModel.AddDeck(enemyDeck2);
        GameModel.AddDeck(enemyDeck3);

        // Both health values are captured before any cast, so every later assert is relative to
        // the start.
        int prevHealth = hero.curHealth;
        int prevEnemyHealth = enemyHero.curHealth;

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // Casting testCard must put it among the items, giving a count of 1.
        SharpUnit.Assert.AreEqual(1, GameModel.ItemsCount());

        GameModel.Cast(creative);
        creative.SetTarget(target);
        creative.OnCast();
        // OnCardCast is called explicitly after each OnCast, and the health asserts that follow
        // depend on this notification.
        GameModel.OnCardCast(creative);

        SharpUnit.Assert.AreEqual(1, target.attachedCards.Count);
        SharpUnit.Assert.AreEqual(hero.maxHealth, hero.curHealth); // "healed"
        SharpUnit.Assert.AreEqual(enemyHero.maxHealth - 1, enemyHero.curHealth); // lose health


        // The two casts after EndTurn use cards created with a second argument of 1, unlike
        // creative, and they leave the own hero's health unchanged.
        GameModel.EndTurn();

        GameModel.Cast(fire);
        fire.SetTarget(target2);
        fire.OnCast();
        // The enemy's loss builds up: 1 from the first cast plus 1 here gives prevEnemyHealth - 2,
        // and the third cast makes it - 3.
        GameModel.OnCardCast(fire);

        SharpUnit.Assert.AreEqual(prevHealth, hero.curHealth); // no health gain
        SharpUnit.Assert.AreEqual(prevEnemyHealth - 2, enemyHero.curHealth); // lose health


        GameModel.Cast(kiss);
        kiss.SetTarget(target);
        kiss.OnCast();
        GameModel.OnCardCast(kiss);

        SharpUnit.Assert.AreEqual(prevHealth, hero.curHealth); // no health gain
        SharpUnit.Assert.AreEqual(prevEnemyHealth - 3, enemyHero.curHealth); // lose health
    }
}
