using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

/*
 set: "Calamity",
 card number: 115,
 name: "Aura of Retribution",
 class: "Rogue",
 type: "Specialization",
 subclass: "Sway",
 cost: 2,
 attack: 0,
 health: 0,
 rarity: "Common",

 ability: "Target friendly ally: Attach Aura of Retribution to this ally at the end of resolution. Whenever the attached ally exits combat with an opposing ally, the attached ally deals two damage to that ally at the end of exiting combat. If there are no valid targets for this effect, Aura of Retribution cannot be cast.",
*/

public class ex115_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(115, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    [SharpUnit.Test] public void SampleTest()
    {
        QuasaRelCard hero = new QuasaRelCard(1, GameModel.myIndex);
        GameModel.SetHero(hero);
        // Opponent's:
        QuasaRelCard opponentHero = new QuasaRelCard(1, GameModel.otherIndex);
        GameModel.SetHero(opponentHero);

        QuasaRelCard ally = new QuasaRelCard(29, GameModel.myIndex);
        GameModel.AddAlly(ally);

        // Target, easy damage attributing for practical testing.
        QuasaRelCard ally2 = new QuasaRelCard(26, GameModel.otherIndex);
        GameModel.AddAlly(ally2);
        // Make it easy to damage w/o killing.
        ally2.curHealth = 10; ally2.maxHealth = 10; ally2.baseHealth = 10;

        // The ability reads: "(...)Whenever the attached ally exits combat with an opposing ally,
        // the attached ally deals two damage to that ally at the end of exiting combat."
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();
        // Combat.
        GameModel.Attack(ally, ally2);
        ally.Update(5);
        // Combat damage plus the aura's 2. For example, an ally with 3 attack leaves ally2 at 10 -
        // 3 - 2 = 5.
        Assert.AreEqual(ally2.maxHealth - ally.attack - 2, ally2.curHealth);


        // Combat with a hero
        GameModel.Attack(ally, opponentHero);
        ally.Update(5);
        Assert.AreEqual(opponentHero.maxHealth - ally.attack, opponentHero.curHealth);
    }
}
