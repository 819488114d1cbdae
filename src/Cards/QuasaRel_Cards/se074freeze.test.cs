/*
 * Tests card 74 cast with two targets, ally1 and hero2, set through consecutive SetTarget calls
 * before a single OnCast.
 */
using SharpUnit;

public class LightningStrikeCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 74;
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
	public void TargetAlliesAreDamaged(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		GameModel.AddItem(testCard);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);

		testCard.SetTarget(ally1);
		// The second SetTarget adds to the first, since both targets are checked after the cast.
		testCard.SetTarget(hero2);
		testCard.OnCast();

		ally1.Update(2);
		hero2.Update(2);

		// Expected results: hero2 goes from 30 to 27, ally1 ends at 1 health, and one card is in
		// the graveyard.
		Assert.AreEqual(27, hero2.curHealth);
		Assert.AreEqual(1, ally1.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}	
}
