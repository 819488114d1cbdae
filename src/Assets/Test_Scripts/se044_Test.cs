/*
 * Checks only that card 44, built on side 0 against a fresh GameModel, reports number 44.
 */
using UnityEngine;
using SharpUnit;

public class se044_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    static int CARD_NUMBER = 44;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

    public override void TearDown()
    {

    }


    [SharpUnit.Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

}
