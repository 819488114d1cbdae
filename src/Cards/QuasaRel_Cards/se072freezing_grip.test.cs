/*
 * Tests card 72 on a readied side-1 ally. Once it is cast from side 0, the ally can neither attack
 * nor defend. After six EndTurn calls both abilities are expected back.
 */
using SharpUnit;

public class FreezingGripCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 72;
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
	public void TargetIsFreezed(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);

		// Side 1 is made current so MakeReadied and the CanAttack/CanDefend checks run for the
		// ally's own side.
		GameModel.SetCurSide(1);
		ally1.MakeReadied();
		
		Assert.AreEqual(true, ally1.CanAttack());
		Assert.AreEqual(true, ally1.CanDefend());
		
		// Play switches back to side 0 before the card is cast on the enemy ally.
		GameModel.SetCurSide(0);
		
		testCard.SetTarget(ally1);
		testCard.OnCast();

		Assert.AreEqual(false, ally1.CanAttack());
		Assert.AreEqual(false, ally1.CanDefend());
		
		// The effect is expected to have worn off after these six EndTurn calls.
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.EndTurn();
		
		Assert.AreEqual(true, ally1.CanAttack());
		Assert.AreEqual(true, ally1.CanDefend());
	}
}
