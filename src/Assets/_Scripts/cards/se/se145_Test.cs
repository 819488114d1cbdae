/*
 * Checks card 145: after casting and two EndTurn calls, every ally on both sides is down 1 health.
 * The Deathbone test places the card in the items area and shows the effect killing a 1-health
 * ally, after which hero1 is 2 health lower. Later the effect kills the enemy ally, and hero1
 * drops by 2 more.
 */
using SharpUnit;

public class se145_Test : TestCase {
  private QuasaRelCard testCard;
 
  public se145_Test() : base () { }
 
  private static int CARD_NUMBER = 145;
 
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
  public void TestUse() {
    GameModel.SetCurSide (0);
    QuasaRelCard ally1 = new QuasaRelCard (21, 0);

    GameModel.AddAlly (ally1);

    QuasaRelCard ally2 = new QuasaRelCard (21, 1);
    GameModel.AddAlly (ally2);

    GameModel.AddHand (testCard);

    GameModel.Cast (testCard);

    GameModel.EndTurn ();
    GameModel.EndTurn ();

    Assert.AreEqual (ally1.maxHealth-1, ally1.curHealth);
    Assert.AreEqual (ally2.maxHealth-1, ally2.curHealth);
  }

  [Test]
  public void TestAbilityTargets() {
    
  }
  
  [Test]
  public void TestDestroyGoodAscendant() {
    
  }
  
  [Test]
  public void TestWithDeathbone() {
    QuasaRelCard hero1 = new QuasaRelCard (1, 0);
    GameModel.SetHero (hero1);
    QuasaRelCard hero2 = new QuasaRelCard (1, 1);
    GameModel.SetHero (hero2);
    
    GameModel.AddDeck (new QuasaRelCard (21, 0));
    GameModel.AddDeck (new QuasaRelCard (21, 0));
    GameModel.AddDeck (new QuasaRelCard (21, 0));
    GameModel.AddDeck (new QuasaRelCard (21, 0));

    GameModel.AddItem (testCard);

    QuasaRelCard myAlly = new QuasaRelCard (41, 0);
    // Health 1 means the 1-point loss kills myAlly on this cycle.
    myAlly.curHealth = 1;
    GameModel.AddAlly (myAlly);

    QuasaRelCard theirAlly = new QuasaRelCard (41, 1);
    GameModel.AddAlly (theirAlly);

    GameModel.EndTurn ();
    GameModel.EndTurn ();
    
    myAlly.Update (2);
    Assert.AreEqual (0, GameModel.AlliesCount());
    Assert.AreEqual (hero1.maxHealth-2, hero1.curHealth);
    Assert.AreEqual (1, GameModel.EnemyAlliesCount());
    // theirAlly starts at full health, so it only drops by 1 and survives.
    Assert.AreEqual (theirAlly.maxHealth-1, theirAlly.curHealth);

    GameModel.EndTurn ();
    GameModel.EndTurn ();
    
    theirAlly.Update (2);
    Assert.AreEqual (0, GameModel.EnemyAlliesCount());
    // hero1 is 4 below maximum in total: 2 for each card 41 ally that died.
    Assert.AreEqual (hero1.maxHealth-4, hero1.curHealth);
  }

}
