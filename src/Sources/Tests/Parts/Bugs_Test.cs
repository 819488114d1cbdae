/*
 * Regression tests for combat and card-effect rules, each built on a small board in a fresh
 * GameModel. They play attacks, casts, turn ends and timed updates, then check health, attack,
 * attachments, graveyard contents, hand counts and whose turn it is. SetUp only replaces
 * GameModel.model, and there is no TearDown in this class. Some tests end without any assertion
 * and pass as long as the steps run without throwing.
 */
using UnityEngine;
using System;
using SharpUnit;

public class Bugs_Test : TestCase {
    public Bugs_Test() {
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
    }

    [Test]
    public void TestName() {
    }

    [Test]
    public void TestBugSE167() {
        // Health not updating after resulting in player death
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard card1001 = new QuasaRelCard(106, 0);
        GameModel.AddHand(card1001);
        GameModel.Cast(card1001);
        QuasaRelCard ally36 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally36);
        GameModel.Attack(hero1, ally36);
        // The attacking hero loses exactly the defending ally's attack from its maximum health.
        Assert.AreEqual(hero1.maxHealth-ally36.attack, hero1.curHealth);
    }

    [Test]
    public void TestBugSE148() {
        // Player got health boost from other player's Valary ability
        QuasaRelCard hero1 = new QuasaRelCard(10, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard item1 = new QuasaRelCard(103, 0);
        GameModel.AddItem(item1);
        QuasaRelCard card2 = new QuasaRelCard(21, 0);
        GameModel.AddDeck(card2);

        GameModel.SetCurSide(1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard card1 = new QuasaRelCard(21, 1);
        GameModel.AddDeck(card1);

        // The side-1 hero attacks the side-0 hero. The attacker loses the item's attack, and once
        // the side is switched back, the enemy hand is still empty.
        GameModel.Attack(hero2, hero1);
        Assert.AreEqual(hero2.maxHealth-item1.attack, hero2.curHealth);
        GameModel.SetCurSide(0);
        Assert.AreEqual(0, GameModel.EnemyHandCount());
    }

    [Test]
    public void TestBugSE151() {
        // Health reduced to 23 after using bloodshard
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard item2 = new QuasaRelCard(186, 0);
        GameModel.AddItem(item2);
        QuasaRelCard ally3 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally3);
        GameModel.Attack(hero1, ally3);
        // Both combatants take damage: the ally loses the item's attack, and the hero loses the
        // ally's attack.
        Assert.AreEqual(ally3.maxHealth-item2.attack, ally3.curHealth);
        Assert.AreEqual(hero1.maxHealth-ally3.attack, hero1.curHealth);
    }

    [Test]
    public void TestBugSE197() {
        // Crash with Shiverthorn
        QuasaRelCard hero1 = new QuasaRelCard(10, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard item1 = new QuasaRelCard(103, 0);
        GameModel.AddItem(item1);
        QuasaRelCard card104 = new QuasaRelCard(104, 0);
        // The target is set before OnCast so that the card attaches to the item, which the count
        // of 1 confirms. Durability 1 means the following attack uses it up, and the test passes
        // if that attack does not throw.
        card104.SetTarget(item1);
        card104.OnCast();
        Assert.AreEqual(1, item1.attachedCards.Count);
        item1.durability = 1;
        QuasaRelCard ally37 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally37);
        GameModel.Attack(hero1, ally37);
    }

    [Test]
    public void TestBugSE137() {
        // Not removing expired attached cards on cleanup
        QuasaRelCard item7 = new QuasaRelCard(85, 0);
        GameModel.AddItem(item7);
        GameModel.SetCurSide(1);
        QuasaRelCard item5 = new QuasaRelCard(128, 1);
        GameModel.AddItem(item5);
        QuasaRelCard ally45 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally45);
        // A single Update of 5 seconds stands in for waiting, and afterwards both the ally and the
        // side-0 item are in the graveyard.
        ally45.Update(5f); // need to wait 5 seconds
        Assert.True(GameModel.GraveyardContains(ally45));
        Assert.True(GameModel.GraveyardContains(item7));
    }

    [Test]
    public void TestBugSE129() {
        // Raulen buffing cards it summons that have been in play for over 1 turn
        QuasaRelCard ally32 = new QuasaRelCard(32, 0);
        GameModel.AddAlly(ally32);
        Assert.AreEqual(3, ally32.attack);

        GameModel.EndTurn();
        // Attack traced through the test: 3 on entry, 2 after EndTurn, 1 after the cast, 2 after
        // the next EndTurn, 3 once the cast card takes 99 damage, and 2 after the final EndTurn.
        Assert.AreEqual(2, ally32.attack);

        QuasaRelCard card200a = new QuasaRelCard(100, 1);
        GameModel.AddHand(card200a);
        GameModel.Cast(card200a);
        Assert.AreEqual(1, ally32.attack);

        GameModel.EndTurn();
        Assert.AreEqual(2, ally32.attack);

        card200a.Damage(99);
        Assert.AreEqual(3, ally32.attack);

        GameModel.EndTurn();
        Assert.AreEqual(2, ally32.attack);
    }

    [Test]
    public void TestSkipTurnAfterPoison() {
        QuasaRelCard hero1 = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 1));

        QuasaRelCard ally11 = new QuasaRelCard(40, 1);
        GameModel.AddAlly(ally11);
        ally11.Poison(hero1);
        // The ally is damaged down to 1 health. The cast then brings it to 2 while the poison
        // stays, and Damage(1) returns it to 1.
        ally11.Damage(ally11.curHealth-1);
        GameModel.SetCurSide(1);
        QuasaRelCard card828 = new QuasaRelCard(107, CardSet.Prophecies, 1);
        GameModel.AddHand(card828);
        GameModel.Cast(card828);
        Assert.AreEqual(2, ally11.curHealth);
        Assert.True(ally11.isPoisoned);
        ally11.Damage(1);
        Assert.AreEqual(1, ally11.curHealth);

        GameModel.SetCurSide(0);
        QuasaRelCard card200a = new QuasaRelCard(107, 0);
        GameModel.AddItem(card200a);
        GameModel.EndTurn(); // poison from Tentacular Growth

        // these are needed if GameObjectTimerController < 5 units
        GameModel.Update(5f);
        GameModel.Update(5f);
        GameModel.Update(5f);

        // After the turn ends and 15 seconds of updates, the poisoned ally is dead. Side 1 now has
        // the turn, and each hand holds one card.
        Assert.True(GameModel.GraveyardContains(ally11));
        Assert.AreEqual(1, GameModel.CurSide());
        Assert.AreEqual(1, GameModel.HandCount(1));
        Assert.AreEqual(1, GameModel.HandCount(0));
    }
}
