/*
 * Checks card 140 from the items area: it cannot be cast with 2 cards in the graveyard but can
 * with 5. Casting clears the allies, puts 2 cards in hand and raises the hero's maximum health by
 * 2.
 */
using SharpUnit;

public class se140_Test : TestCase {
  private QuasaRelCard testCard;
 
  public se140_Test() : base () { }
 
  private static int CARD_NUMBER = 140;
 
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
    GameModel.AddItem (testCard);

    QuasaRelCard hero = new QuasaRelCard (1, 0);
    int origMaxHealth = hero.curHealth;
    GameModel.SetHero (hero);

    QuasaRelCard ally1 = new QuasaRelCard (21, 0);
    QuasaRelCard ally2 = new QuasaRelCard (22, 0);
    QuasaRelCard ally3 = new QuasaRelCard (23, 0);
    QuasaRelCard ally4 = new QuasaRelCard (24, 0);
    QuasaRelCard ally5 = new QuasaRelCard (25, 0);

    GameModel.AddAlly (ally1);
    GameModel.AddAlly (ally2);
    GameModel.AddAlly (ally3);
    GameModel.AddAlly (ally4);
    GameModel.AddAlly (ally5);
    
    ally1.DestroyCard ();
    ally2.DestroyCard ();

    GameModel.AddDeck (new QuasaRelCard(21, 0));
    GameModel.AddDeck (new QuasaRelCard(21, 0));

    // Two destroyed allies are not enough for CanCast to succeed.
    Assert.AreEqual (2, GameModel.GraveyardCount ());
    Assert.False (testCard.CanCast ());

    ally3.DestroyCard ();
    ally4.DestroyCard ();
    ally5.DestroyCard ();

    Assert.True (testCard.CanCast ());

    // The deck holds exactly 2 cards, which matches the 2 cards expected in hand afterwards.
    testCard.OnCast ();

    Assert.AreEqual (0, GameModel.AlliesCount ());
    Assert.AreEqual (2, GameModel.HandCount ());
    Assert.AreEqual (origMaxHealth+2, hero.maxHealth);
  }
}
