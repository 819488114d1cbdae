/*
 * Unit test of CardData.NormalizedCount, which counts several card IDs together as one group.
 * After 110 is added four times and then 1110 and 2110 once each, querying any of those three IDs
 * gives 6. 10110 and the never-added 11110 and 12110 all report 1.
 */
using UnityEngine;
using SharpUnit;

public class DeckBuilder_Test : TestCase
{
    private CardData testDeck;

    public DeckBuilder_Test()
    {
    }

    public override void SetUp()
    {
        // SetUp runs before each test, so every test starts from an empty deck.
        testDeck = new CardData();

        testDeck.isTesting = true;
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestNormalizedCount()
    {
        testDeck.AddCard(110, true, false, false);
        testDeck.AddCard(110, true, false, false);
        testDeck.AddCard(110, true, false, false);
        testDeck.AddCard(110, true, false, false);
        Assert.AreEqual(4, testDeck.NormalizedCount(110));

        testDeck.AddCard(1110, true, false, false);
        Assert.AreEqual(5, testDeck.NormalizedCount(110));

        testDeck.AddCard(2110, true, false, false);
        Assert.AreEqual(6, testDeck.NormalizedCount(110));

        // 10110 is counted in its own group, so adding it leaves the 110 group at 6.
        testDeck.AddCard(10110, true, false, false);
        Assert.AreEqual(6, testDeck.NormalizedCount(110));
        Assert.AreEqual(1, testDeck.NormalizedCount(10110));
        Assert.AreEqual(6, testDeck.NormalizedCount(1110));
        Assert.AreEqual(6, testDeck.NormalizedCount(2110));
        Assert.AreEqual(1, testDeck.NormalizedCount(11110));
        Assert.AreEqual(1, testDeck.NormalizedCount(12110));
    } // end TestNormalizedCount

}
