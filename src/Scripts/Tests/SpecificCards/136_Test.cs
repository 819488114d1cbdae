/*
 * Checks that card 136, once cast, sits in the items area. After two EndTurn calls and an update,
 * it restores a damaged ally to full health.
 */
using SharpUnit;

public class GoodAscendant_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 136;

	public GoodAscendant_Test () {}
	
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
	public void TestHealAbility() {
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		Assert.AreEqual (1, GameModel.ItemsCount ());

		var ally = new QuasaRelCard (21);
		GameModel.AddAlly (ally);

		ally.Damage (1, 0.0f);

		Assert.AreEqual (ally.maxHealth -1, ally.curHealth);

		GameModel.EndTurn ();
		GameModel.EndTurn ();

		ally.Update (2.0f);

		// The single point of damage is fully healed by the time both turns have ended.
		Assert.AreEqual (ally.maxHealth, ally.curHealth);
	}
	
	[Test]
	public void TestAbilityTargets() {
	}
	
	[Test]
	public void TestDestroyEvilAscendant() {
	}
}
