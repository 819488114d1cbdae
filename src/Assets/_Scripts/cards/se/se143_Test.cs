/*
 * Checks card 143: casting sets both heroes' shadow energy to 0 and deals 2 damage to each hero,
 * 30 to 28, whatever energy they held before.
 */
using SharpUnit;

public class se143_Test : TestCase {
  private QuasaRelCard testCard;
 
  public se143_Test() : base () { }
 
  private static int CARD_NUMBER = 143;
 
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
    QuasaRelCard hero1 = new QuasaRelCard (1, 0);
    GameModel.SetHero (hero1);
    QuasaRelCard hero2 = new QuasaRelCard (1, 1);
    GameModel.SetHero (hero2);
  
    // Different starting values (2 and 5) show the reset does not depend on the amount held.
    hero1.SetShadowEnergy (2);
    hero2.SetShadowEnergy (5);

    Assert.AreEqual (2, hero1.shadowEnergy);
    Assert.AreEqual (5, hero2.shadowEnergy);
    Assert.AreEqual (30, hero1.curHealth);
    Assert.AreEqual (30, hero2.curHealth);

    testCard.OnCast ();

    Assert.AreEqual (0, hero1.shadowEnergy);
    Assert.AreEqual (0, hero2.shadowEnergy);
    Assert.AreEqual (28, hero1.curHealth);
    Assert.AreEqual (28, hero2.curHealth);
  }
}
