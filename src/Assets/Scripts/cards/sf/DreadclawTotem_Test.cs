/*
 * Tests card 115 of the Fates set. One test checks the constructor keeps the card number. The
 * other places the card as an item beside a hero, gives the other hero and an ally, deals the ally
 * 99 damage, and after an update expects the card among the allies and not exhausted in either
 * sense.
 */
using SharpUnit;

public class DreadclawTotem_Test : SharpUnit.TestCase {
  
  private static int CARD_NUMBER = 115;
  
  private QuasaRelCard testCard;
  
	public override void SetUp () {
		// Every call below goes through static GameModel methods, so a fresh model per test keeps
		// state from earlier tests out.
		GameModel.model = new GameModel();
  	testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Fates, 0);
	}

	public override void TearDown () {
	}
	
	[SharpUnit.Test]
	public void TestSetup() {
	  Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
 	}
 	
	[SharpUnit.Test]
	public void ConvertToAlly() {
	  QuasaRelCard hero = new QuasaRelCard(1, 0);
	  GameModel.SetHero(hero);
	  hero.curHealth = 20;
	  hero.attack = 4;
	  GameModel.AddItem(testCard);
	  
	  QuasaRelCard enemy = new QuasaRelCard(1, 1);
	  GameModel.SetHero(enemy);
	  
	  QuasaRelCard ally = new QuasaRelCard(49, 0);
	  GameModel.AddAlly(ally);
	  ally.Damage(99);
	  // One large update step lets the reaction to the damaged ally finish before the checks.
	  GameModel.Update(10f);
	  
	  Assert.True(GameModel.AlliesContains(testCard));
	  Assert.False(testCard.isEffectivelyExhausted());
	  Assert.False(testCard.isFullyExhausted);
	}
}
