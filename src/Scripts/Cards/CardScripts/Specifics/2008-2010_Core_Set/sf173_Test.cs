/*
 * Tests card 173 while a hero's ability damages the enemy hero on side 1.
 */
using UnityEngine;
using SharpUnit;

public class sf173_Test : TestCase
{
    private QuasaRelCard testCard;
    private static int CARD_NUMBER = 173;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Fates, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TestWithBanebow()
	{
	    QuasaRelCard banebow = new QuasaRelCard(13);
	    GameModel.SetHero(banebow);
		QuasaRelCard redgi = new QuasaRelCard(1, 1);
		GameModel.SetHero(redgi);

		GameModel.AddItem(testCard);

		GameModel.Cast(testCard);

		Assert.AreEqual(30, redgi.curHealth);

		banebow.SetTarget(redgi);
		banebow.OnUseAbility();
		// Update gives the delayed damage time to apply before health is read.
		redgi.Update(5);

		// The expected drop is 3, from 30 to 27.
		Assert.AreEqual(27, redgi.curHealth);
	}
}
