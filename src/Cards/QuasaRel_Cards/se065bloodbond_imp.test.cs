/*
 * Tests card 65, added as an item and checked as castable before it is cast; hero1 is expected at
 * 40 health afterwards and at 30 after RemoveAttachCards(-1).
 */
using SharpUnit;

public class EnrageCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 65;
	public override void SetUp(){
		// A new static model before each test keeps earlier tests' state out.
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(65, 0);
	}
	
	public override void TearDown(){
	}
	
	[Test]
	public void TestSetup(){
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void UsingItem(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		GameModel.AddItem(testCard);
		
		Assert.AreEqual(true, testCard.CanCast());
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		Assert.AreEqual(40, hero1.curHealth);

		hero1.RemoveAttachCards(-1);

		Assert.AreEqual(30, hero1.curHealth);		
	}	
}
