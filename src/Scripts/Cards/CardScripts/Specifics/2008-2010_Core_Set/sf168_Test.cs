/*
 * Tests for card 168, which revives an ally from the graveyard. They check whether that ally is
 * destroyed at turn end, depending on what happened to it in between. SetUp builds a fresh
 * GameModel, and each test drives the ability by hand through Cast, SetTarget and OnUseAbility.
 */
using UnityEngine;
using SharpUnit;

public class sf168_Test : TestCase
{
    private QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(168, CardSet.Fates, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbilityWithGravebone()
    {
        QuasaRelCard hero1 = new QuasaRelCard(16);
        GameModel.SetHero(hero1);
        
        GameModel.AddItem(testCard);

        QuasaRelCard testGraveyard = new QuasaRelCard(41);
        GameModel.AddGraveyard(testGraveyard);

        GameModel.Cast(testCard);
        testCard.SetTarget(testGraveyard);
        // The ability calls DecreaseDurability twice, so durability goes from 3 to 1, which the
        // next assertion checks.
        testCard.OnUseAbility();

        Assert.AreEqual(1, testCard.durability);
        Assert.True(GameModel.AlliesContains(testGraveyard));
        Assert.AreEqual(2, testGraveyard.curHealth);

        QuasaRelCard tm1 = new QuasaRelCard(150);
        GameModel.AddHand(tm1);
        GameModel.Cast(tm1);
        tm1.SetTarget(testGraveyard);
        tm1.OnCast();

        // Two Update calls let delayed effects resolve before the graveyard is checked.
        GameModel.Update(5);
        GameModel.Update(5);
        Assert.True(GameModel.GraveyardContains(testGraveyard));

        GameModel.Cast(hero1);
        hero1.SetTarget(testGraveyard);
        hero1.OnUseAbility();
        Assert.True(GameModel.AlliesContains(testGraveyard));

        // The ally left play and came back through the hero's ability, so it is not expected to
        // die at turn end; NecromancersShroud clears usedOn in OnDestroyed.
        GameModel.EndTurn();
        GameModel.RefreshStatus();
        Assert.False(GameModel.GraveyardContains(testGraveyard));

        // After EndTurn the other side is current, so the item now counts as an enemy item, still
        // at durability 1.
        Assert.AreEqual(1, GameModel.EnemyItemsCount());
        Assert.AreEqual(1, testCard.durability);

        GameModel.EndTurn();
        GameModel.AddHand(tm1);
        GameModel.Cast(tm1);
        tm1.SetTarget(testGraveyard);
        tm1.OnCast();
        GameModel.Update(5);
        GameModel.Update(5);

        // Durability is set by hand so the ability, which needs at least 2, can be used again.
        testCard.durability = 3;
        GameModel.Cast(testCard);
        testCard.SetTarget(testGraveyard);
        testCard.OnUseAbility();
        Assert.True(GameModel.AlliesContains(testGraveyard));

        // This time the ally stays in play, so turn end is expected to destroy it.
        GameModel.EndTurn();
        GameModel.Update(5);
        GameModel.Update(5);
        Assert.True(GameModel.GraveyardContains(testGraveyard));
        Assert.AreEqual(1, GameModel.EnemyItemsCount());

        GameModel.EndTurn();

        // With durability 2 the two decrements reach 0, and the item is expected to leave play.
        testCard.durability = 2;
        GameModel.Cast(testCard);
        testCard.SetTarget(testGraveyard);
        testCard.OnUseAbility();
        Assert.True(GameModel.AlliesContains(testGraveyard));
        Assert.AreEqual(0, GameModel.ItemsCount());

        GameModel.EndTurn();
        Assert.False(GameModel.GraveyardContains(testGraveyard));
    }

    [Test]
    public void TestAbilityWithRetreat()
    {
        QuasaRelCard hero1 = new QuasaRelCard(16);
        GameModel.SetHero(hero1);

        GameModel.AddItem(testCard);

        QuasaRelCard testGraveyard = new QuasaRelCard(41);
        GameModel.AddGraveyard(testGraveyard);

        GameModel.Cast(testCard);
        testCard.SetTarget(testGraveyard);
        testCard.OnUseAbility();

        Assert.AreEqual(1, testCard.durability);
        Assert.True(GameModel.AlliesContains(testGraveyard));
        Assert.AreEqual(2, testGraveyard.curHealth);

        QuasaRelCard tm1 = new QuasaRelCard(132);
        GameModel.AddHand(tm1);
        GameModel.Cast(tm1);
        tm1.SetTarget(testGraveyard);
        tm1.OnCast();

        GameModel.Update(5);
        GameModel.Update(5);
        // This card sends the ally to hand instead of the graveyard; the shroud clears usedOn in
        // OnCardReset for the reset card.
        Assert.True(GameModel.HandContains(testGraveyard));

        GameModel.AddAlly(testGraveyard);
        Assert.True(GameModel.AlliesContains(testGraveyard));

        // The returned and replayed ally is expected to survive the turn end.
        GameModel.EndTurn();
        GameModel.RefreshStatus();
        Assert.False(GameModel.GraveyardContains(testGraveyard));

        Assert.AreEqual(1, GameModel.EnemyItemsCount());
        Assert.AreEqual(1, testCard.durability);
    }
}
