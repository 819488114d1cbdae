/*
 * Tests Fates card 68. SetUp builds it on a fresh GameModel but does not put it in hand. The
 * casting tests then set both heroes, two deck cards and one item, and check whether the card can
 * be cast and what casting does.
 */
using UnityEngine;
using SharpUnit;

public class DesperateTactics_Test : TestCase {

	QuasaRelCard testCard;
	
	public DesperateTactics_Test() {}
	
    /// <summary>
    /// SetUp and TestSetup both use this value, so the asserted number always matches the card that
    /// was built.
    /// </summary>
    static int CARD_NUMBER = 68;
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, CardSet.Fates);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestSetup () {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestUse () {
		// Both heroes are set. toUse is the opponent's hero and starts at 30 health.
		GameModel.SetHero(new QuasaRelCard(1, (int)GameModel.PlayerSide.You));
		QuasaRelCard toUse = new QuasaRelCard(1, (int)GameModel.PlayerSide.Opponent);
		GameModel.SetHero(toUse);
		
        GameModel.AddDeck(new QuasaRelCard(21, (int)GameModel.PlayerSide.You));
        GameModel.AddDeck(new QuasaRelCard(21, (int)GameModel.PlayerSide.You));

        QuasaRelCard testCrown = new QuasaRelCard(181, CardSet.Fates);
		GameModel.AddItem(testCrown);
		
		Assert.AreEqual(1, GameModel.ItemsCount());
		Assert.AreEqual(30, toUse.curHealth);
		Assert.AreEqual(true, testCard.CanCast() );
		// The item is targeted first, then the hero. After the cast, health should fall from 30 to
		// 28 and the item should be in the graveyard.
		testCard.SetTarget(testCrown);
		testCard.SetTarget(toUse);
		testCard.OnCast();
		GameModel.RefreshStatus();
		toUse.Update(3f); // To allow destruction to run below.
		
		Assert.AreEqual(28, toUse.curHealth);
		Assert.AreEqual(0, GameModel.ItemsCount());
		Assert.True(GameModel.GraveyardContains(testCrown));
	}
	
	[Test]
	public void TestWithSledgehammer () {
		GameModel.SetHero(new QuasaRelCard(1, (int)GameModel.PlayerSide.You));
		QuasaRelCard toUse = new QuasaRelCard(1, (int)GameModel.PlayerSide.Opponent);
		GameModel.SetHero(toUse);
		
        GameModel.AddDeck(new QuasaRelCard(21, (int)GameModel.PlayerSide.You));
        GameModel.AddDeck(new QuasaRelCard(21, (int)GameModel.PlayerSide.You));

        // Same setup as TestUse, but card 199 is the only item, and with it CanCast must return
        // false.
        QuasaRelCard testCrown = new QuasaRelCard(199, CardSet.Fates);
		GameModel.AddItem(testCrown);
		
		Assert.AreEqual(1, GameModel.ItemsCount());
		Assert.AreEqual(30, toUse.curHealth);
		Assert.AreEqual(false, testCard.CanCast() );
	}
}
