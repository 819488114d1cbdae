using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

/*
 set: "Calamity",
 card number: 118,
 name: "Flesh Infusion",
 class: "Rogue",
 type: "Specialization",
 subclass: "Sway",
 cost: 2,
 attack: 0,
 health: 0,
 rarity: "Common",

 ability: "Target friendly ally: Attach Flesh Infusion to this ally at the end of resolution. The attached ally gains +1 attack for each attachment on it (including Flesh Infusion). Whenever the attached ally is destroyed, the card that destroyed it is dealt 1 damage. If there are no valid targets for this effect, Flesh Infusion cannot be cast.",
*/

public class ex118_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(118, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    /// <summary>
    /// The bonus is +1 per attachment, counting Flesh Infusion itself: one attachment gives +1 and
    /// two give +2.
    /// </summary>
    [SharpUnit.Test] public void SampleTest()
    {
        QuasaRelCard ally = new QuasaRelCard(29, GameModel.myIndex);
        GameModel.AddAlly(ally);
        int oldAttack = ally.attack;

        // Combat to test.
        QuasaRelCard opposingAlly = new QuasaRelCard(26, GameModel.otherIndex);
        GameModel.AddAlly(opposingAlly);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();
        ally.Update(5);
        Assert.AreEqual(oldAttack + 1, ally.attack);

        QuasaRelCard ally2AbilityAttach = new QuasaRelCard(66, GameModel.myIndex);
        GameModel.AddHand(ally2AbilityAttach);
        // A second attachment raises the existing bonus, so the count is redone whenever
        // attachments change.
        GameModel.Cast(ally2AbilityAttach);
        ally2AbilityAttach.SetTarget(ally);
        ally2AbilityAttach.OnCast();
        ally.Update(5);
        Assert.AreEqual(oldAttack + 2, ally.attack);

        GameModel.EndTurn();
        // opposingAlly is passed as the source, so the retaliation knows which card destroyed the
        // ally.
        ally.Damage(99, 0, opposingAlly); // Kill Ally to test the logic.
        // Lets the destruction trigger resolve before the killer's health is checked.
        GameModel.Update(10);
        // The card that killed the ally takes 1 damage.
        Assert.AreEqual(opposingAlly.maxHealth - 1, opposingAlly.curHealth);
    }
}
