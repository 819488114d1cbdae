/*
 * Tests card 12 of the Prophecies set: when cast with a readied enemy ally as target, it stays in
 * play and leaves that ally disabled with a countdown of 1.
 */
using System.Linq;
using SharpUnit;

#pragma warning disable 0222

public class LayarianSeductress_Test : TestCase
{
	private QuasaRelCard testCard = null;
	
	public LayarianSeductress_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(12, CardSet.Prophecies, 0);
	}
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestAbility()
	{
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		// The enemy ally is readied first, so the disabled state asserted below comes from
		// testCard.
		enemyAlly.MakeReadied();
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		testCard.SetTarget(enemyAlly);
		testCard.OnCast();

		Assert.True(GameModel.AlliesContains(testCard));
		Assert.True(enemyAlly.IsDisabled());
		Assert.AreEqual(1, enemyAlly.disabledCountdown);
	}
}
