/*
 * Checks that after card 134 is cast on an ally and the ally is updated for 1.0, the ally is left
 * with 1 health.
 */
using SharpUnit;

public class SpecialDelivery_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 134;

	public SpecialDelivery_Test () {}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, this.testCard.cardNumber);
	}
	
	[Test]
	public void TestOnCast() {
		GameModel.AddAlly(new QuasaRelCard(21));
		testCard.SetTarget(GameModel.GetAlly(0));
		testCard.OnCast();
		GameModel.GetAlly(0).Update(1.0f);
		Assert.AreEqual(1, GameModel.GetAlly(0).curHealth);
	}
}
