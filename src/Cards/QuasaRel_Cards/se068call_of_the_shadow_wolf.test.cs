/*
 * Tests card 68 attached to hero1 (health 20, attack 4). While it is attached, a side-1 ally
 * taking 99 damage should raise hero1's health. After RemoveAttachCards(-1), the same thing to
 * another ally should leave it unchanged.
 */
using SharpUnit;

public class RampageCard_Test : TestCase {
	QuasaRelCard testCard;
	static int CARD_NUMBER = 68;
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
	public void TargetHeroIsHealed(){
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		hero1.curHealth = 20;
		hero1.attack = 4;
		
		testCard.SetTarget(hero1);
		testCard.OnCast();
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard ally1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally1);
		ally1.Damage(99);
		ally1.Update(2);

		// Health goes from 20 to 22 after ally1 takes 99 damage and Update(2) runs.
		Assert.AreEqual(22, hero1.curHealth);
		
		hero1.RemoveAttachCards(-1);
		
		QuasaRelCard ally2 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(ally2);
		ally2.curHealth = 2;
		ally2.Damage(99);
		ally2.Update(2);
		
		// Still 22, because with the card removed ally2's damage adds nothing.
		Assert.AreEqual(22, hero1.curHealth);
	}
}
