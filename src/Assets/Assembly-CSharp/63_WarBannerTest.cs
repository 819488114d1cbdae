/*
 * Tests card 63, held in hand from SetUp: casting it should buff allies already on the board and
 * allies summoned later, and its death should undo the buff.
 */
using SharpUnit;

public class se063_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 63;

	public override void SetUp()
	{
		GameModel.model = new GameModel ();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
		GameModel.AddHand (testCard);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestCasted()
	{
		QuasaRelCard card21 = new QuasaRelCard (21, 0);
		QuasaRelCard card26 = new QuasaRelCard (26, 0);
		GameModel.AddAlly (card21);
		GameModel.AddAlly (card26);
		Assert.AreEqual (3, card21.attack);
		Assert.AreEqual (2, card26.attack);
		// The cast adds 1 attack to each ally (3 to 4, 2 to 3). A card 26 summoned later also
		// rises from 2 to 3. OnKilled returns all three to their base values.
		GameModel.Cast (testCard);
		Assert.AreEqual (4, card21.attack);
		Assert.AreEqual (3, card26.attack);
		QuasaRelCard card26ToSummon = new QuasaRelCard (26, 0);
		Assert.AreEqual (2, card26ToSummon.attack);
		GameModel.AddAlly (card26ToSummon);
		Assert.AreEqual (3, card26ToSummon.attack);
		testCard.OnKilled ();
		Assert.AreEqual (3, card21.attack);
		Assert.AreEqual (2, card26.attack);
		Assert.AreEqual (2, card26ToSummon.attack);

	}
}
