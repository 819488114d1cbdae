/*
 * Tests card 67, which the assertions expect to set a targeted ally's attack to 0 until
 * RemoveAttachCards(-1) brings back its base value of 3. TestWithExtraSharp first lifts the attack
 * to 5 with card 154 cast from side 1. It then checks that the 0 still holds over that boost and
 * after four EndTurn calls.
 */
using SharpUnit;

public class CripplingBlowCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 67;
	public override void SetUp(){
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown(){
	}
	
	[Test]
	public void TestSetup(){
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TargetAttackIsReduced(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		GameModel.AddHand(testCard);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		
		testCard.SetTarget(ally1);
		testCard.OnCast();

		Assert.AreEqual(0, ally1.attack);
		
		ally1.RemoveAttachCards(-1);
		
		// With the card removed, attack returns to the base of 3.
		Assert.AreEqual(3, ally1.attack);
	}
	
	[Test]
	public void TestWithExtraSharp(){
		GameModel.AddHand(testCard);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		
		QuasaRelCard sharpen2 = new QuasaRelCard(154, 1);
		GameModel.AddHand(sharpen2);
		
		GameModel.SetCurSide(1);
		
		GameModel.Cast(sharpen2);
		sharpen2.SetTarget(ally1);
		sharpen2.OnCast();

		// Card 154 raises ally1 from its base 3 to 5.
		Assert.AreEqual(5, ally1.attack);

		GameModel.SetCurSide(0);

		testCard.SetTarget(ally1);
		testCard.OnCast();
		
		// Attack reads 0 even though the boost to 5 was applied first.
		Assert.AreEqual(0, ally1.attack);
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();

		// After four EndTurn calls exactly one attachment is left, and attack is still 0.
		Assert.AreEqual(1, ally1.attachedCards.Count);
		Assert.AreEqual(0, ally1.attack);

		ally1.RemoveAttachCards(-1);

		// Removing the remaining attachment brings attack back to 3, not 5, so no boost survives.
		Assert.AreEqual(3, ally1.attack);
	}
}
