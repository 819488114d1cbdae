/*
 * Checks that casting the card from SetUp with no target clears the attached cards from every
 * ally. Three attachments are spread 2, 1 and 0 across three allies, and afterwards all three
 * counts are 0.
 */
using UnityEngine;

public class ex065_Test : SharpUnit.TestCase
{
    QuasaRelCard testCard;

    public ex065_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(65, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestUse()
    {
        // setup
        QuasaRelCard kiss = new QuasaRelCard(67, 1);
        QuasaRelCard fire = new QuasaRelCard(66, 0);
        QuasaRelCard creative = new QuasaRelCard(154, 0);
        GameModel.AddHand(kiss);
        GameModel.AddHand(fire);
        GameModel.AddHand(creative);

        QuasaRelCard target = new QuasaRelCard(22);
        QuasaRelCard target2 = new QuasaRelCard(26);
        QuasaRelCard target3 = new QuasaRelCard(30);
        GameModel.AddAlly(target);
        GameModel.AddAlly(target2);
        GameModel.AddAlly(target3);

        // kiss is cast before EndTurn and the other two after it, so attachments from both turns
        // are on the board when the effect runs.
        GameModel.SetCurSide(1);
        kiss.SetTarget(target);
        kiss.OnCast();
        GameModel.EndTurn();

        fire.SetTarget(target);
        fire.OnCast();
        creative.SetTarget(target2);
        creative.OnCast();

        // The baseline counts of 2, 1 and 0 show the attachments landed, so the zero counts later
        // come from testCard's cast.
        SharpUnit.Assert.AreEqual(2, target.attachedCards.Count);
        SharpUnit.Assert.AreEqual(1, target2.attachedCards.Count);
        SharpUnit.Assert.AreEqual(0, target3.attachedCards.Count);

        // action
        testCard.OnCast();

        // confirm
        SharpUnit.Assert.AreEqual(0, target.attachedCards.Count);
        SharpUnit.Assert.AreEqual(0, target2.attachedCards.Count);
        SharpUnit.Assert.AreEqual(0, target3.attachedCards.Count);
    }
}
