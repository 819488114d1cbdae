/*
 * Checks only that a card built with number 30 keeps that number, on a fresh GameModel.
 */
using SharpUnit;

public class se030_Test : TestCase {
	QuasaRelCard testCard;
	public se030_Test() {
	}

	static int CARD_NUMBER = 30;

	public override void SetUp() {
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() 
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

}
