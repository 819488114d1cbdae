/*
 * Checks card 138: with two own items in play, only the item of card 191 is a valid target.
 * Casting on it moves that item from the items area back into the hand.
 */
using SharpUnit;

public class se138_Test : TestCase {
  private QuasaRelCard testCard;
 
  public se138_Test() : base () { }
 
  private static int CARD_NUMBER = 138;
 
  public override void SetUp() {
    // A fresh GameModel per test keeps the static game state from leaking between tests.
    GameModel.model = new GameModel ();
 
    testCard = new QuasaRelCard (CARD_NUMBER, 0);
  }
 
  public override void TearDown() { }
 
  [Test]
  public void TestSetup() {
    Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
  }

  [Test]
  public void TestUse(){
    QuasaRelCard card1 = new QuasaRelCard (161, 0);
    QuasaRelCard card2 = new QuasaRelCard (191, 0);

    GameModel.AddItem (card1);
    GameModel.AddItem (card2);

    Assert.AreEqual (2, GameModel.ItemsCount ());
    Assert.AreEqual (0, GameModel.HandCount ());
    Assert.AreEqual (1, testCard.GetTargets ().Count);
    Assert.True (testCard.GetTargets ().Contains (card2));

    testCard.SetTarget (card2);
    testCard.OnCast ();

    Assert.AreEqual (1, GameModel.ItemsCount ());
    Assert.AreEqual (1, GameModel.HandCount ());
    Assert.True (GameModel.HandContains (card2));
  }
}
