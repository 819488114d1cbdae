/*
 * Checks card 141, which raises own allies' attack by 2 while active: hits of 2 and 3 become 4 and
 * 5, including for an ally added after the cast. Only one copy can be active at a time. The bonus
 * ends at EndTurn and is removed when the card is destroyed.
 */
using SharpUnit;

public class se141_Test : TestCase {
  private QuasaRelCard testCard;
 
  public se141_Test() : base () { }
 
  private static int CARD_NUMBER = 141;
 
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
  public void TestCast() {
    QuasaRelCard ally1 = new QuasaRelCard (26, 0);
    QuasaRelCard ally2 = new QuasaRelCard (21, 0);

    GameModel.AddAlly (ally1);
    GameModel.AddAlly (ally2);

    QuasaRelCard hero = new QuasaRelCard (1, 1);
    GameModel.SetHero (hero);

    Assert.AreEqual (30, hero.curHealth);

    // Base attacks: ally1 deals 2 (30 to 28) and ally2 deals 3 (28 to 25).
    GameModel.Attack (ally1, hero);

    Assert.AreEqual (28, hero.curHealth);

    GameModel.Attack (ally2, hero);

    Assert.AreEqual (25, hero.curHealth);

    testCard.OnCast ();

    // With the bonus, health goes 25-4=21, then 21-5=16.
    GameModel.Attack (ally1, hero);

    Assert.AreEqual (21, hero.curHealth);

    GameModel.Attack (ally2, hero);

    Assert.AreEqual (16, hero.curHealth);

    QuasaRelCard newAlly = new QuasaRelCard(22, 0);
    GameModel.AddAlly (newAlly);

    // newAlly joined after the cast yet still hits for 4 (16 to 12), so the bonus is not limited
    // to allies present at cast time.
    GameModel.Attack (newAlly, hero);

    Assert.AreEqual (12, hero.curHealth);
  }

  [Test]
  public void TestCanCast() {
    Assert.True (testCard.CanCast ());
    testCard.OnCast ();

    QuasaRelCard otherCard = new QuasaRelCard (141, 0);
    // A second copy cannot be cast while the first is in effect.
    Assert.False (otherCard.CanCast());
  }

  [Test]
  public void TestTurnEnd() {
    QuasaRelCard ally1 = new QuasaRelCard (26, 0);
    QuasaRelCard ally2 = new QuasaRelCard (21, 0);
    
    GameModel.AddAlly (ally1);
    GameModel.AddAlly (ally2);

    GameModel.AddDeck (new QuasaRelCard(1, 1));

    QuasaRelCard hero = new QuasaRelCard (1, 1);
    GameModel.SetHero (hero);
    
    Assert.AreEqual (30, hero.curHealth);

    testCard.OnCast ();

    GameModel.Attack (ally1, hero);
    
    Assert.AreEqual (26, hero.curHealth);
    
    GameModel.Attack (ally2, hero);
    
    Assert.AreEqual (21, hero.curHealth);

    QuasaRelCard hero2 = new QuasaRelCard (1, 0);
    GameModel.SetHero (hero2);
    GameModel.EndTurn ();

    // After EndTurn the attacks are back to 2 and 3: 21 to 19, then 19 to 16.
    GameModel.Attack (ally1, hero);
    
    Assert.AreEqual (19, hero.curHealth);
    
    GameModel.Attack (ally2, hero);
    
    Assert.AreEqual (16, hero.curHealth);
  }

  [Test]
  public void TestDestroyed() {
    QuasaRelCard ally1 = new QuasaRelCard (26, 0);
    QuasaRelCard ally2 = new QuasaRelCard (21, 0);
    
    GameModel.AddAlly (ally1);
    GameModel.AddAlly (ally2);
    
    Assert.AreEqual (2, ally1.attack);
    Assert.AreEqual (3, ally2.attack);

    GameModel.AddHand (testCard);
    GameModel.Cast (testCard);

    Assert.AreEqual (4, ally1.attack);
    Assert.AreEqual (5, ally2.attack);

    // Damage of 99 destroys the card, and the attacks return to 2 and 3.
    testCard.Damage (99);

    Assert.AreEqual (2, ally1.attack);
    Assert.AreEqual (3, ally2.attack);
  }
}
