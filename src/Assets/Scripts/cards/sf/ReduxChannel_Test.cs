/*
 * Drives card 122 through its whole sequence against a prepared enemy board. The enemy gets allies
 * and four graveyard cards, and card 71 is cast on target1 first. The card under test is then cast
 * four times: two untargeted casts, then two targeted ones. The checks expect both chosen cards to
 * end in the deck.
 */
using SharpUnit;
using System;

public class ReduxChannel_Test : SharpUnit.TestCase {
  
  private QuasaRelCard testCard;
  
	public override void SetUp () {
		GameModel.model = new GameModel();
  	testCard = new QuasaRelCard(122, CardSet.Fates, 0);
	}

	public override void TearDown () {
	}
	
	[SharpUnit.Test]
	public void TestTargetDespiteProtector() {
	  QuasaRelCard hero = new QuasaRelCard(1, 0);
	  GameModel.SetHero(hero); // hero
	  
	  QuasaRelCard enemyHero = new QuasaRelCard(10, 1); // enemy hero
	  GameModel.SetHero(enemyHero);
	  
	  QuasaRelCard prot1 = new QuasaRelCard(41, 1);
    GameModel.AddAlly(prot1);
    
    QuasaRelCard target1 = new QuasaRelCard(21, 1);
    GameModel.AddAlly(target1);
    QuasaRelCard target2 = new QuasaRelCard(40, 1);
    GameModel.AddAlly(target2);
    
    GameModel.AddGraveyard(new QuasaRelCard(21, 1));
    GameModel.AddGraveyard(new QuasaRelCard(21, 1));
    GameModel.AddGraveyard(new QuasaRelCard(21, 1));
    QuasaRelCard enemyGYCard = new QuasaRelCard(22, 1);
    GameModel.AddGraveyard(enemyGYCard);
    
    GameModel.AddHand(testCard); // card under test
    
    QuasaRelCard millHero1 = new QuasaRelCard(71, 0);
    GameModel.AddHand(millHero1);
    
    // The count grows by one when target2 moves from the allies to the hand, so card 71's target
    // list also counts cards in hand.
    Assert.AreEqual(2, millHero1.GetTargets().Count);
    GameModel.RemoveAlly(target2);
    GameModel.AddHand(target2);
    Assert.AreEqual(3, millHero1.GetTargets().Count); // target2 put into hand.
    // Matches the four AddGraveyard calls above.
    Assert.AreEqual(4, GameModel.EnemyGraveyardCount());
    
    // A targeted cast is resolved here by calling Cast, then SetTarget, then OnCast.
    GameModel.Cast(millHero1);
    millHero1.SetTarget(target1);
    millHero1.OnCast();
    
    GameModel.Update(10f);
    GameModel.RefreshStatus();
    
    // The first two casts carry no target, since ReduxChannel reports zero targets until two mills
    // are done. Each mill moves a card from the enemy deck to the graveyard.
    GameModel.Cast(testCard);
    GameModel.Update(10f);
    
    GameModel.Cast(testCard, true);
    GameModel.Update(10f);
    
    // The third cast returns target1 to the deck and only sets partOneDone. The fourth returns
    // enemyGYCard, deals 2 damage and resets the counters.
    GameModel.Cast(testCard, true);
    testCard.SetTarget(target1);
    testCard.OnCast();
    
    GameModel.Cast(testCard, true);
    testCard.SetTarget(enemyGYCard);
    testCard.OnCast();
    
    Assert.True(GameModel.DeckContains(target1));
    Assert.True(GameModel.DeckContains(enemyGYCard));
	}
}
