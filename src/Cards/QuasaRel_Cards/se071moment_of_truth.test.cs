/*
 * Tests card 71 as an item aimed at the side-1 hero: after OnCast and Update(5), hero2 should be
 * at 26 health and one card in the graveyard.
 */
using SharpUnit;

public class FireballCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 71;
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
	public void TargetIsDamaged(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		GameModel.AddItem(testCard);

		testCard.SetTarget(hero2);
		testCard.OnCast();

		hero2.Update(5);

		// 26 is four below the 30 this hero type returns to elsewhere.
		Assert.AreEqual(26, hero2.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}	
}
