using UnityEngine;
using UnityEngine.UI;
using SharpUnit;

/*
 set: "Calamity",
 card number: 117,
 name: "Arthyle's Crypt",
 class: "Shadow",
 type: "Artifact",
 subclass: "Orb",
 cost: 2,
 attack: 0,
 health: 0,
 rarity: "Uncommon",

 artifact:"Artifact: Action: Pay 3 Shadow Energy: Move the last ally card in the graveyard into this player's deck.",
*/

public class ex117_Test : TestCase
{
    QuasaRelCard testCard;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(117, CardSet.Prophecies, GameModel.myIndex);
    }
    public override void TearDown() {}

    [SharpUnit.Test] public void TestAbility()
    {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        // Seven resources mean that cost is never why CanUseAbility fails in the first two checks.
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.AddResource(new QuasaRelCard(21, GameModel.myIndex));
        GameModel.UpdateAvailableMana();

        Assert.False(testCard.CanUseAbility()); // Graveyard is empty

        // A graveyard holding only a non-ally must still block the action.
        QuasaRelCard nonAlly = new QuasaRelCard(71, GameModel.myIndex);
        GameModel.AddGraveyard(nonAlly);
        Assert.False(testCard.CanUseAbility()); // Not an ally

        QuasaRelCard novice = new QuasaRelCard(21, GameModel.myIndex);
        GameModel.AddGraveyard(novice);
        QuasaRelCard variance = new QuasaRelCard(22, GameModel.myIndex);
        GameModel.AddGraveyard(variance);

        Assert.True(testCard.CanUseAbility());

        GameModel.Cast(testCard);   // Order: last in the graveyard is top priority
        // The graveyard drops from 3 to 2 and the deck grows from 0 to 1. Only the last ally added
        // moves, and the earlier ally and the non-ally stay.
        Assert.AreEqual(2, GameModel.GraveyardCount());
        Assert.AreEqual(1, GameModel.DeckCount());
        Assert.True(GameModel.DeckContains(variance));     // Move the last ally from graveyard to deck
    }
}
