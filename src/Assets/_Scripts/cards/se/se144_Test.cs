/*
 * Checks card 144: when targeted at an enemy item, the cast removes that item and one of the
 * caster's 3 resources. Both removals are seen once the two cards have been updated.
 */
using SharpUnit;

public class se144_Test : TestCase {
  private QuasaRelCard testCard;
 
  public se144_Test() : base () { }
 
  private static int CARD_NUMBER = 144;
 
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
    QuasaRelCard ally2 = new QuasaRelCard (26, 0);
    QuasaRelCard ally3 = new QuasaRelCard (26, 0);
    
    GameModel.AddResource (ally1);
    GameModel.AddResource (ally2);
    GameModel.AddResource (ally3);

    Assert.AreEqual (3, GameModel.ResourcesCount ());

    QuasaRelCard badGuy = new QuasaRelCard (63, 1);
    GameModel.AddItem (badGuy);

    // Side 0 acts, so badGuy, created for side 1, counts as an enemy item.
    Assert.AreEqual (0, GameModel.CurSide ());
    Assert.AreEqual (1, GameModel.EnemyItemsCount ());
    
    testCard.SetTarget (badGuy);
    testCard.OnCast ();
    // Both Update(3f) calls come before the asserts, so the removals are checked after those
    // updates.
    badGuy.Update (3f);
    GameModel.GetResource(0).Update(3f);
    

    Assert.AreEqual (0, GameModel.EnemyItemsCount ());
    Assert.AreEqual (2, GameModel.ResourcesCount ());
  }
}
