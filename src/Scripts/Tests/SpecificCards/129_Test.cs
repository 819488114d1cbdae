/*
 * Tests card 129 against a fresh GameModel, which is rebuilt for each test. TestOnCast checks that
 * both allies are targets in board order. It then casts on the first ally and confirms that its
 * health reaches 9, and that the health falls to 0 once the attachments are stripped.
 */
using SharpUnit;

public class LifeInfusion_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 129;

	public LifeInfusion_Test () {}
	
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
		GameModel.AddAlly(new QuasaRelCard(21));
		Assert.True(testCard.CanCast());
		var targets = testCard.GetTargets();
		Assert.True(targets.Count == 2);
		Assert.True(targets[0] == GameModel.GetAlly(0));
		Assert.True(targets[1] == GameModel.GetAlly(1));
		testCard.SetTarget(GameModel.GetAlly(0));
		testCard.OnCast();
		GameModel.GetAlly(0).Update(2.0f);
		Assert.AreEqual(9, GameModel.GetAlly(0).maxHealth);
		Assert.AreEqual(9, GameModel.GetAlly(0).curHealth);
		GameModel.GetAlly(0).Damage(7);
		// After 7 damage, 2 of the 9 health remain. Stripping the attached cards drops that to 0,
		// so the extra health comes from what the cast attached.
		GameModel.GetAlly(0).RemoveAttachCards();
		Assert.AreEqual(0, GameModel.GetAlly(0).curHealth);
	}
}
