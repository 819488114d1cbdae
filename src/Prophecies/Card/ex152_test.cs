using System;

/// <summary>
/// Checks card 152 from Prophecies as a side-0 ally: its attack on hero2 destroys side-1 item 63,
/// while with item 164 in play nothing reaches the enemy graveyard. TestUnique checks that with two
/// copies in hand both are highlighted as action-ready, yet none is once a copy has been cast.
/// </summary>
public class ex152_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex152_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(152, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		GameModel.AddAlly(testCard);
		
		QuasaRelCard hero = new QuasaRelCard(18, 0);
		GameModel.SetHero(hero);
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard item = new QuasaRelCard(63, 1);
		GameModel.AddItem(item);
		
		GameModel.Attack(testCard, hero2);
		item.Update(2);
		// Item 63 is advanced with Update(2) and must then be in the graveyard.
		SharpUnit.Assert.True(GameModel.GraveyardContains(item));
	}
	
	[SharpUnit.Test]
	public void TestWithNoDamage() {
		GameModel.AddAlly(testCard);
		
		QuasaRelCard hero = new QuasaRelCard(18, 0);
		GameModel.SetHero(hero);
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard item = new QuasaRelCard(164, 1);
		GameModel.AddItem(item);

		GameModel.Attack(testCard, hero2);
		item.Update(2);
		// Item 164 stands for the case where the attack deals no damage, as the test name says; an
		// empty enemy graveyard means the item survived.
		SharpUnit.Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
	}
	
	[SharpUnit.Test]
	public void TestUnique() {
		// Twelve resources are added before either copy reaches the hand, so the highlight count
		// turns on the copies themselves.
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		GameModel.AddResource(new QuasaRelCard(0, 0));
		
		GameModel.AddHand(testCard);
		
		QuasaRelCard testCard2 = new QuasaRelCard(152, CardSet.Prophecies, 0);
		GameModel.AddHand(testCard2);
		
		// GetActionReadyCards refills gameData.highlightedCards while in action state; after the
		// cast the copy left in hand must not be highlighted, which gives 0.
		GameModel.GameStateActivate(GameState.GameStateType.action);
		GameModel.GetActionReadyCards();
		SharpUnit.Assert.AreEqual(2, GameModel.gameData.highlightedCards.Count);
		
		GameModel.Cast(testCard);
		GameModel.GetActionReadyCards();
		SharpUnit.Assert.AreEqual(0, GameModel.gameData.highlightedCards.Count);
	}
}
