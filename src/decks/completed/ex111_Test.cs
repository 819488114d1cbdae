using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

/*
 set: "Calamity",
 card number: 111,
 name: "Mindless Ferocity",
 class: "Rogue",
 type: "Specialization",
 subclass: "Sway",
 cost: 2,
 attack: 0,
 health: 0,
 rarity: "Common",

 ability: "Target friendly ally. Attach Mindless Ferocity to that ally. The attached ally gains +2 attack and cannot use abilities. If there are no valid targets for this effect, Mindless Ferocity cannot be cast.",
*/

public class ex111_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(111, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    /// <summary>
    /// Card 111 must give +2 attack and also stop the attached ally from using abilities.
    /// </summary>
    [SharpUnit.Test] public void SampleTest()
    {
        QuasaRelCard hero = new QuasaRelCard(7, GameModel.myIndex);
        GameModel.SetHero(hero);
        // Opponent's:
        QuasaRelCard opponentHero = new QuasaRelCard(7, GameModel.otherIndex);
        GameModel.SetHero(opponentHero);

        // Ally on our side:
        QuasaRelCard ally = new QuasaRelCard(21, GameModel.myIndex);
        GameModel.AddAlly(ally);
        int oldAttack = ally.attack;
        // The ally is readied first, so the later False on CanUseAbility comes from the attachment
        // and not from an unreadied ally.
        ally.MakeReadied(); // Can use abilities.

        // Ally on the opponent's side.
        QuasaRelCard ally2 = new QuasaRelCard(21, GameModel.otherIndex);
        GameModel.AddAlly(ally2);
        // Add in some resources to use
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        // Make sure we can determine the available mana
        GameModel.UpdateAvailableMana();

        // Confirms the ally can use abilities before the cast, so the final assert measures only
        // the attachment's effect.
        Assert.True(ally.CanUseAbility());


        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();
        Assert.AreEqual(oldAttack + 2, ally.attack);
        Assert.False(ally.CanUseAbility());
    }
}
