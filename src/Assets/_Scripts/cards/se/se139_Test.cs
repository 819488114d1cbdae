/*
 * Checks card 139 against one armor and one weapon on side 1. Armor defense drops to 2, a second
 * copy lowers weapon attack to 1, and a single ally attack then costs each item 2 durability. The
 * second test repeats the setup with durability 1, so that attack sends both items to the
 * graveyard.
 */
using SharpUnit;

public class se139_Test : TestCase {
  private QuasaRelCard testCard;
 
  public se139_Test() : base () { }
 
  private static int CARD_NUMBER = 139;
 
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
    QuasaRelCard hero1 = new QuasaRelCard (1, 0);
    QuasaRelCard hero2 = new QuasaRelCard (1, 1);

    GameModel.SetHero (hero1);
    GameModel.SetHero (hero2);

    QuasaRelCard ally1 = new QuasaRelCard (21, 0);

    GameModel.AddAlly (ally1);

    QuasaRelCard armor = new QuasaRelCard(161, 1);
    QuasaRelCard weapon = new QuasaRelCard(182, 1);

    GameModel.AddItem (armor);
    GameModel.AddItem(weapon);



    Assert.AreEqual (true, testCard.CanCast ());
    testCard.SetTarget(armor);
    testCard.OnCast();

    Assert.AreEqual (2, armor.defense);

    // A second copy is used because the first one is now attached to the armor.
    QuasaRelCard otherCard = new QuasaRelCard(139, 0);
    otherCard.SetTarget (weapon);
    otherCard.OnCast ();

    Assert.AreEqual (1, weapon.attachedCards.Count);
    Assert.AreEqual (1, weapon.attack);

    Assert.AreEqual (5, armor.durability);
    Assert.AreEqual (3, weapon.durability);

    // Durability falls from 5 to 3 and from 3 to 1, so each item loses 2 from this one attack.
    GameModel.Attack (ally1, hero2);

    Assert.AreEqual (3, armor.durability);
    Assert.AreEqual (1, weapon.durability);
  }

  [Test]
  public void TestDestroyedByPoorQuality() {
    QuasaRelCard hero1 = new QuasaRelCard (1, 0);
    QuasaRelCard hero2 = new QuasaRelCard (1, 1);
    
    GameModel.SetHero (hero1);
    GameModel.SetHero (hero2);
    
    QuasaRelCard ally1 = new QuasaRelCard (21, 0);
    
    GameModel.AddAlly (ally1);
    
    QuasaRelCard armor = new QuasaRelCard(161, 1);
    QuasaRelCard weapon = new QuasaRelCard(182, 1);
    
    GameModel.AddItem (armor);
    GameModel.AddItem(weapon);
    
    testCard.SetTarget(armor);
    testCard.OnCast();

    Assert.AreEqual (2, armor.defense);

    QuasaRelCard otherCard = new QuasaRelCard(139, 0);
    otherCard.SetTarget (weapon);
    otherCard.OnCast ();
    
    Assert.AreEqual (1, weapon.attachedCards.Count);
    Assert.AreEqual (1, weapon.attack);

    // With 1 durability left, the 2-point loss from the attack destroys both items.
    armor.durability = 1;
    weapon.durability = 1;

    GameModel.Attack (ally1, hero2);

    Assert.True (GameModel.GraveyardContains (armor));
    Assert.True (GameModel.GraveyardContains (weapon));
  }
}
