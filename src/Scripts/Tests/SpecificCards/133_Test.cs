/*
 * Tests card 133, an attachment that reduces incoming damage. Each test uses a fresh GameModel.
 */
using System;
using SharpUnit;

public class ReinforcedArmor_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 133;

	public ReinforcedArmor_Test () {}
	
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
	public void TestValidTarget() {
		var ally0 = new QuasaRelCard (21);
		var ally1 = new QuasaRelCard (22);
		GameModel.AddAlly (ally0);
		GameModel.AddAlly (ally1);
		Assert.True (testCard.CanCast ());
		
		var targets = testCard.GetTargets ();
		
		Assert.AreEqual (2, targets.Count);
		Assert.True (targets[0] == ally0);
		Assert.True (targets[1] == ally1);
	}
	
	[Test]
	public void TestOnCard() {
		var ally0 = new QuasaRelCard(21);
		GameModel.AddAlly (ally0);
		testCard.SetTarget (ally0);
		testCard.OnCast ();
		
		ally0.Damage(3);
		
		// In 135_Test, a card 21 ally drops to 1 after 3 damage. Here it keeps 2, so the armor
		// absorbs one point.
		Assert.True (ally0.curHealth == 2);
		
		ally0.RemoveAttachCards();

		Assert.AreEqual (0, ally0.attachedCards.Count);
		
		// With the armor removed, 2 damage takes the remaining 2 health to 0.
		ally0.Damage(2);
		
		Assert.AreEqual (0, ally0.curHealth);
	}
}
