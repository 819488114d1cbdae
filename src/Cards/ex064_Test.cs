/*
 * Tests the card from SetUp as a targeted effect that sends an ally from the board into a deck.
 * One test checks that a card taken from side 0's deck goes back to deck 0, not to side 1, which
 * played it. Another checks that card 175 leaves the card with no targets until the 175 card is
 * destroyed. SetUp sets a hero for both sides before each test.
 */
using UnityEngine;

public class ex064_Test : SharpUnit.TestCase
{
    QuasaRelCard testCard;

    public ex064_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(64, CardSet.Prophecies, 0);
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestUse()
    {
        QuasaRelCard william = new QuasaRelCard(22, 1);
        QuasaRelCard curtis = new QuasaRelCard(26, 1);
        GameModel.AddAlly(william);
        GameModel.AddAlly(curtis);

        GameModel.SetCurSide(1);
        // The deck starts empty, so a deck count of 1 after the effect can only be william.
        SharpUnit.Assert.AreEqual(0, GameModel.DeckCount());
        SharpUnit.Assert.AreEqual(2, GameModel.AlliesCount());
        // EndTurn comes before OnCast, so the effect resolves on the following turn.
        GameModel.EndTurn();

        testCard.SetTarget(william);
        testCard.OnCast();
        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount(1));
        SharpUnit.Assert.AreEqual(1, GameModel.DeckCount(1));
        SharpUnit.Assert.True(GameModel.DeckContains(william));
    }

    [SharpUnit.Test]
    public void TestWithStolenCard()
    {
        QuasaRelCard stolen = new QuasaRelCard(21);
        GameModel.AddDeck(stolen);


        // setup
        QuasaRelCard hero = new QuasaRelCard(1);
        GameModel.SetHero(hero);

        QuasaRelCard enemy = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemy);

        QuasaRelCard cave = new QuasaRelCard(182);
        GameModel.AddItem(cave);

        GameModel.SetCurSide(1);
        // Attacking with card 182 in play moves stolen, the only deck card, into the hand.
        GameModel.Attack(hero, enemy);
        SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
        SharpUnit.Assert.True(GameModel.HandContains(stolen));
        GameModel.Cast(stolen);
        SharpUnit.Assert.AreEqual(0, GameModel.DeckCount(0));
        // After the cast, side 0's deck is empty and side 1 has one ally, so stolen sits on side
        // 1's board even though it was added to side 0's deck.
        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount(1));

        GameModel.EndTurn();


        testCard.SetTarget(stolen);
        testCard.OnCast();
        // Side 1's allies drop from 1 to 0 and deck 0 rises from 0 to 1, so the card returns to
        // the deck it came from.
        SharpUnit.Assert.AreEqual(0, GameModel.AlliesCount(1));
        SharpUnit.Assert.AreEqual(1, GameModel.DeckCount(0));
        SharpUnit.Assert.True(GameModel.DeckContains(stolen));
    }

    [SharpUnit.Test]
    public void TestWithMockingArmor()
    {
        // setup
        QuasaRelCard enemy = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemy);
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);

        // confirm
        GameModel.AddHand(testCard);
        // With one enemy ally on the board, the card has exactly one target.
        SharpUnit.Assert.AreEqual(1, testCard.GetTargets().Count);

        QuasaRelCard armor = new QuasaRelCard(175, 1);
        GameModel.AddHand(armor);
        GameModel.Cast(armor);

        SharpUnit.Assert.AreEqual(0, testCard.GetTargets().Count);

        // action
        armor.Damage(99);
        armor.Update(2);

        // confirm
        SharpUnit.Assert.AreEqual(1, testCard.GetTargets().Count);
    }
}
