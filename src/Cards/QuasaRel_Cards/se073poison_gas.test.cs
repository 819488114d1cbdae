/*
 * Tests card 73 as an item cast on a side-1 ally, expecting its health to be 3 after a single
 * EndTurn.
 */
using SharpUnit;

public class PoisonGasCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 73;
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
	public void TargetIsPoisoned(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		GameModel.AddItem(testCard);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);

		testCard.SetTarget(ally1);
		testCard.OnCast();

		// No Update call is made, so the health change has to come from EndTurn alone.
		GameModel.EndTurn();
		Assert.AreEqual(3, ally1.curHealth);
	}	
}
