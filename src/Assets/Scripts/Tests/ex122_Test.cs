/*
 * Tests the Prophecies card numbered 122 with a card numbered 141 and one numbered 146 in the
 * player's item row. Only the 141 card is expected as a target. After casting on it and updating,
 * that card should be in the graveyard.
 */
using SharpUnit;
public class ex122_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex122_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(122, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        GameModel.AddHand(testCard);
        QuasaRelCard supportItem = new QuasaRelCard(141, 0);

        GameModel.AddItem(supportItem);

        QuasaRelCard artifact = new QuasaRelCard(146, 0);
        GameModel.AddItem(artifact);

        var targets = testCard.GetTargets();
        Assert.AreEqual(1, targets.Count);

        Assert.True(targets.Contains(supportItem));
        // The 146 card must be left out, so targeting filters the items instead of taking all of
        // them.
        Assert.False(targets.Contains(artifact));

        GameModel.Cast(testCard);
        testCard.SetTarget(supportItem);
        testCard.OnCast();

        supportItem.Update(2f);

        Assert.True(GameModel.GraveyardContains(supportItem));
        
    }

}
