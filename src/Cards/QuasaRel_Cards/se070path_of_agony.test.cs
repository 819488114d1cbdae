/*
 * Tests card 70 cast on hero1 with one card in the deck. After OnTurnStart and an Update tick,
 * hero1 should be at 29 health and that card drawn into hand.
 */
using SharpUnit;

public class BloodFrenzyCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 70;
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
	public void BloodFrenzyEffect(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		GameModel.AddItem(testCard);

		QuasaRelCard card1 = new QuasaRelCard(21, 0);
		// This single deck card is what lets the hand count reach 1.
		GameModel.AddDeck(card1);

		testCard.SetTarget(hero1);
		testCard.OnCast();

		testCard.OnTurnStart();
		
		hero1.Update(1);
		
		Assert.AreEqual(29, hero1.curHealth);
		Assert.AreEqual(1, GameModel.HandCount());
	}	
}
