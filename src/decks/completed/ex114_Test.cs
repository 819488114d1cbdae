using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

/*
 set: "Calamity",
 card number: 114,
 name: "Bloodthirsty",
 class: "Rogue",
 type: "Specialization",
 subclass: "Sway",
 cost: 3,
 attack: 0,
 health: 0,
 rarity: "Rare",

 ability: "Target friendly ally. Attach Bloodthirsty to that ally at the end of resolution. The attached ally gains +1 attack. Discard Bloodthirsty if the attached ally is used as an ability. Each time the attached ally kills an opposing ally, the attached ally gains an additional +1 attack, and this player draws a card at the end of resolution. This bonus lasts until the end of the turn. If there are no valid targets for this effect, Bloodthirsty cannot be cast.",
*/

public class ex114_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(114, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    /// <summary>
    /// Expected attack is baseAttack plus 1 for the attachment plus 1 for the kill. The card drawn
    /// is the only card in hand, because the cast card has left it.
    /// </summary>
    [SharpUnit.Test] public void TestAbility()
    {
        // Attach to an ally, kill an enemy ally with it and check the bonus and the draw.
        QuasaRelCard ally = new QuasaRelCard(29, GameModel.myIndex);
        GameModel.AddAlly(ally);
        // Raise max health to 10 bc this test focuses on attack, not defense.
        ally.maxHealth = 10; ally.baseHealth = 10; ally.curHealth = 10;
        int baseAttack = ally.baseAttack;    // Base attack before any buffs.
        QuasaRelCard enemyAlly = new QuasaRelCard(26, GameModel.otherIndex);
        GameModel.AddAlly(enemyAlly);

        // enemyAlly2 is on the board but is never attacked in this test.
        QuasaRelCard enemyAlly2 = new QuasaRelCard(26, GameModel.otherIndex);
        GameModel.AddAlly(enemyAlly2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();

        GameModel.AddDeck(new QuasaRelCard(21, GameModel.myIndex)); // So the draw can complete at the end.
        GameModel.Attack(ally, enemyAlly);  // Kill the enemy ally.
        // Lets the destruction finish resolving, since the kill bonus and the draw are applied
        // when the enemy is destroyed, not when it is damaged.
        GameModel.Update(5);

        Assert.AreEqual(baseAttack + 2, ally.attack);
        Assert.AreEqual(1, GameModel.HandCount());    // Card drawn from deck on killing.

        GameModel.EndTurn();    // The kill's bonus lasts until the end of the turn.
        // The per-kill bonus is reset at turn end, and only the attachment's flat +1 remains.
        Assert.AreEqual(baseAttack + 1, ally.attack);
    }

    /// <summary>
    /// A kill made with the ally's ability must count too, because the ally is the damage source.
    /// Expected attack is 2 base + 1 attachment + 1 kill = 4.
    /// </summary>
    [SharpUnit.Test] public void TestAbilityWithKrygon()
    {
        // Test to see if bloodthirsty works with an ability cast
        QuasaRelCard ally = new QuasaRelCard(46, CardSet.Fates, GameModel.myIndex);
        GameModel.AddAlly(ally);

        QuasaRelCard enemyAlly2 = new QuasaRelCard(25, GameModel.otherIndex);
        GameModel.AddAlly(enemyAlly2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();

        GameModel.AddDeck(new QuasaRelCard(21, GameModel.myIndex)); // So the draw can complete at the end.

        // Fixes the base value, so the later 4 must be the sum of both bonuses.
        Assert.AreEqual(2, ally.baseAttack);

        GameModel.Cast(ally);
        ally.SetTarget(enemyAlly2);
        ally.OnUseAbility();    // Kill an enemy w/ an ability

        GameModel.Update(5);    // Boost attack & allow draw of new card since card was killed.
        Assert.True(GameModel.GraveyardContains(enemyAlly2));   // Card is dead, ability works.
        Assert.AreEqual(4, ally.attack);
        Assert.AreEqual(1, GameModel.HandCount());    // Card drawn from deck on killing.
    }
}
