using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

/*
 set: "Calamity",
 card number: 116,
 name: "Ascendant of the Horde",
 class: "Shadow",
 type: "Artifact",
 subclass: "Orb",
 cost: 2,
 attack: 0,
 health: 0,
 rarity: "Uncommon",

 artifact:"Artifact: Ascendant of the Horde prevents 1 damage done to allies with cast cost 2 or less.",
 action:"Action: Ability: Destroy target enemy Well of the Third Sun.",
*/

public class ex116_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(116, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    /// <summary>
    /// Damage prevention depends on cast cost: an ally costing 2 or less takes one less damage, and
    /// a costlier ally takes the full amount.
    /// </summary>
    [SharpUnit.Test] public void SampleTest()
    {
        QuasaRelCard hero = new QuasaRelCard(1, GameModel.myIndex);
        GameModel.SetHero(hero);

        QuasaRelCard ally1 = new QuasaRelCard(34, GameModel.myIndex); // Cast cost 2 or less
        GameModel.AddAlly(ally1);
        QuasaRelCard ally2 = new QuasaRelCard(31, GameModel.myIndex); // Cast cost above 2
        GameModel.AddAlly(ally2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);   // Activate Artifact

        // Both allies take 2 damage, so the asserts below expect 1 taken by ally1 and 2 taken by
        // ally2.
        ally1.Damage(2);
        ally2.Damage(2);
        Assert.AreEqual(ally1.maxHealth - 1, ally1.curHealth);  // Did get reduced damage.
        Assert.AreEqual(ally2.maxHealth - 2, ally2.curHealth);  // Did not get reduced damage.
    }

    [SharpUnit.Test] public void TestAbility()
    {
        // The well belongs to the other side, matching the ability's enemy-only target.
        QuasaRelCard enemyWell = new QuasaRelCard(107, GameModel.otherIndex);
        GameModel.AddItem(enemyWell);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Cast(testCard);

        testCard.SetTarget(enemyWell);
        testCard.OnUseAbility();    // Destroy!
        // Gives the destruction time to resolve before the graveyard is checked.
        GameModel.Update(10);
        Assert.True(GameModel.GraveyardContains(enemyWell));
    }
}
