/*
 * Tests card 11's item-destroying ability. The first test checks that it removes an enemy item.
 * The AI test checks that the AI chooses no card when the only item on the board is its own.
 */
using UnityEngine;
using SharpUnit;

public class se011_Test : TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 11;

	public se011_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(11, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() {
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestTargetIsDestroyed() {
		QuasaRelCard enemyHero = new QuasaRelCard(2, 1);
		GameModel.SetHero(enemyHero);
		QuasaRelCard item = new QuasaRelCard(161, 1);
		GameModel.AddItem(item);
		testCard.shadowEnergy = 4;
		Assert.AreEqual(true, testCard.CanUseAbility());
		testCard.SetTarget(item);
		testCard.OnUseAbility();
		// Update(3) runs the item's pending updates before the enemy item count is checked.
		item.Update(3);
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
	}
	
	[Test]
	public void TestAI() {
		GameModel.SetHero(new QuasaRelCard(1, 1));
		GameModel.AddDeck(new QuasaRelCard(155, 0));
		GameModel.AddDeck(new QuasaRelCard(155, 0));
		GameModel.AddDeck(new QuasaRelCard(155, 0));
		GameModel.AddDeck(new QuasaRelCard(155, 0));
		GameModel.AddDeck(new QuasaRelCard(155, 1));
		GameModel.AddDeck(new QuasaRelCard(155, 1));
		GameModel.AddDeck(new QuasaRelCard(155, 1));
		GameModel.AddDeck(new QuasaRelCard(155, 1));
		
		QuasaRelCard ownItem = new QuasaRelCard(155, 0);
		GameModel.AddItem(ownItem);
		testCard.shadowEnergy = 10;
		
		AIController ai = new AIController();
		ai.ResetTimeout();
		IntData bestCard = new IntData();
		// GetBestCard runs as a coroutine; RunAllUntilComplete drives it to the end so bestCard
		// holds its result.
		CoroutineManager.Start(ai.GetBestCard(bestCard));
		CoroutineManager.RunAllUntilComplete();
		// Expecting -1 checks that no card was chosen while only an own item could be destroyed.
		Assert.AreEqual(-1, (int)bestCard);
	}
}
