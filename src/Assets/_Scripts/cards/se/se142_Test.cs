/*
 * Checks card 142, which draws a card and can remove an enemy resource depending on resource
 * counts. With 3 own and 4 enemy resources, the cast draws the deck's one card and the enemy drops
 * to 3. With 4 own and 3 enemy resources, the card is still drawn but the enemy keeps 3.
 */
using SharpUnit;

public class se142_Test : TestCase {
  private QuasaRelCard testCard;
 
  public se142_Test() : base () { }
 
  private static int CARD_NUMBER = 142;
 
  public override void SetUp() {
    GameModel.model = new GameModel ();
 
    testCard = new QuasaRelCard (CARD_NUMBER, 0);
  }
 
  public override void TearDown() { }
 
  [Test]
  public void TestSetup() {
    Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
  }

  [Test]
  public void TestCastSuccess() {
    QuasaRelCard ally1 = new QuasaRelCard (26, 0);
    QuasaRelCard ally2 = new QuasaRelCard (26, 0);
    QuasaRelCard ally3 = new QuasaRelCard (26, 0);

    GameModel.AddResource (ally1);
    GameModel.AddResource (ally2);
    GameModel.AddResource (ally3);

    QuasaRelCard enemy1 = new QuasaRelCard (26, 1);
    QuasaRelCard enemy2 = new QuasaRelCard (26, 1);
    QuasaRelCard enemy3 = new QuasaRelCard (26, 1);
    QuasaRelCard enemy4 = new QuasaRelCard (26, 1);

    GameModel.AddResource (enemy1);
    GameModel.AddResource (enemy2);
    GameModel.AddResource (enemy3);
    GameModel.AddResource (enemy4);

    QuasaRelCard card = new QuasaRelCard (26, 0);
    GameModel.AddDeck (card);

    // Here the own side has one fewer resource than the enemy.
    Assert.AreEqual (3, GameModel.ResourcesCount ());
    Assert.AreEqual (4, GameModel.EnemyResourcesCount ());
    Assert.AreEqual (1, GameModel.DeckCount ());
    Assert.AreEqual (0, GameModel.HandCount ());

    testCard.OnCast ();
    // The enemy resource count is checked after Update(3f) runs on the first enemy resource, so
    // any removal is observed after that update, not straight after OnCast.
    GameModel.GetEnemyResource (0).Update (3f);

    Assert.AreEqual (0, GameModel.DeckCount ());
    Assert.AreEqual (1, GameModel.HandCount ());
    Assert.AreEqual (3, GameModel.EnemyResourcesCount ());
  }

  [Test]
  public void TestCastFail() {
    QuasaRelCard ally1 = new QuasaRelCard (26, 0);
    QuasaRelCard ally2 = new QuasaRelCard (26, 0);
    QuasaRelCard ally3 = new QuasaRelCard (26, 0);
    QuasaRelCard ally4 = new QuasaRelCard (26, 0);
    
    GameModel.AddResource (ally1);
    GameModel.AddResource (ally2);
    GameModel.AddResource (ally3);
    GameModel.AddResource (ally4);
    
    QuasaRelCard enemy1 = new QuasaRelCard (26, 1);
    QuasaRelCard enemy2 = new QuasaRelCard (26, 1);
    QuasaRelCard enemy3 = new QuasaRelCard (26, 1);

    GameModel.AddResource (enemy1);
    GameModel.AddResource (enemy2);
    GameModel.AddResource (enemy3);
    
    QuasaRelCard card = new QuasaRelCard (26, 0);
    GameModel.AddDeck (card);
    
    // Reversed from the first test: the own side now has one more resource than the enemy.
    Assert.AreEqual (4, GameModel.ResourcesCount ());
    Assert.AreEqual (3, GameModel.EnemyResourcesCount ());
    Assert.AreEqual (1, GameModel.DeckCount ());
    Assert.AreEqual (0, GameModel.HandCount ());
    
    testCard.OnCast ();
    GameModel.GetEnemyResource (0).Update (3f);
    
    Assert.AreEqual (0, GameModel.DeckCount ());
    Assert.AreEqual (1, GameModel.HandCount ());
    // The draw happens in both tests; only the enemy resource loss depends on the counts.
    Assert.AreEqual (3, GameModel.EnemyResourcesCount ());
  }
}
