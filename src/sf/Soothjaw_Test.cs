/*
 * Tests card 118, which SetUp puts in hand. The first test casts it and damages an ally, then
 * expects an empty hand and one graveyard card. The second puts the card in play as an ally next
 * to item 167 and lets an enemy ally attack a friendly ally. It then expects two cards in hand, an
 * empty graveyard, and one of several placements of the attacked ally and two deck cards.
 */
using SharpUnit;

public class Soothjaw_Test : SharpUnit.TestCase {
  
  private QuasaRelCard testCard;
  
	public override void SetUp () {
		GameModel.model = new GameModel();
  	testCard = new QuasaRelCard(118, CardSet.Fates, 0);
  	GameModel.AddHand(testCard);
	}

	public override void TearDown () {
	}
	
	[SharpUnit.Test]
	public void TestNoAbility() {
	  GameModel.Cast(testCard);
	  QuasaRelCard ally = new QuasaRelCard(49, 0);
	  GameModel.AddAlly(ally);
	  ally.Damage(10);
	  GameModel.Update(10f);
	  Assert.AreEqual(0, GameModel.HandCount());
	  Assert.AreEqual(1, GameModel.GraveyardCount());
	}
	
	[SharpUnit.Test]
	public void TestAbilityWithWrathOfForest() {

	  GameModel.SetHero(new QuasaRelCard(1, 0));
	  GameModel.SetHero(new QuasaRelCard(1, 1));
	  
	  GameModel.AddAlly(testCard); // card under test
	  
	  QuasaRelCard item = new QuasaRelCard(167, 0); // wrath of forest
	  GameModel.AddItem(item);
	  
	  QuasaRelCard ally = new QuasaRelCard(49, 0); // target being destroyed.
	  GameModel.AddAlly(ally);
	  
    QuasaRelCard test = new QuasaRelCard(22, 0);
	  GameModel.AddDeck(test);
	  
	  QuasaRelCard test2 = new QuasaRelCard(21, 0);
	  GameModel.AddDeck(test2);
	  
	  QuasaRelCard eAlly = new QuasaRelCard(55, 1); // enemy ally that attacks the target.
	  GameModel.AddAlly(eAlly);
	  
	  
	  // The hand is expected to be empty here even though SetUp added the card under test to it.
	  // AddAlly of that same card comes between.
	  Assert.AreEqual(0, GameModel.HandCount());
	  GameModel.Attack(eAlly, ally);
	  GameModel.Update(10f);
	  
	  Assert.AreEqual(2, GameModel.HandCount());
	  Assert.AreEqual(0, GameModel.GraveyardCount());
	  
	  // Because && binds tighter than ||, the check passes when any && group holds, or when test2
	  // alone is in the deck or in the hand.
	  Assert.True((GameModel.DeckContains(ally) && GameModel.HandContains(test) && GameModel.HandContains(test2)) ||
	         (GameModel.HandContains(ally) && GameModel.HandContains(test)) || GameModel.DeckContains(test2) ||
	         (GameModel.HandContains(ally) && GameModel.DeckContains(test)) || GameModel.HandContains(test2));
 	}
}
