/*
 * Card 179 sits on a side-0 hero facing two side-1 allies. Defense starts at 1 and the test
 * expects one more after every second EndTurn, reaching 5 after eight calls. One more EndTurn plus
 * Update(2) should then remove both enemy allies and put the card in the graveyard.
 */
using UnityEngine;
using SharpUnit;

public class se179_Test : TestCase
{
	QuasaRelCard testCard;
	
	static int CARD_NUMBER = 179;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
		
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		QuasaRelCard ally2 = new QuasaRelCard(22, 1);
		
		GameModel.SetHero(hero);
		GameModel.AddItem(testCard);
		GameModel.SetHero(enemyHero);
		GameModel.AddAlly(ally);
		GameModel.AddAlly(ally2);

		Assert.AreEqual(2, GameModel.EnemyAlliesCount(null));
		Assert.AreEqual(false, GameModel.GraveyardContains(testCard, null));

		// Test gaining defense
		Assert.AreEqual(1, testCard.defense);
		// Each pair of EndTurn calls is expected to add exactly 1 defense.
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(2, testCard.defense);
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(3, testCard.defense);
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(4, testCard.defense);
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(5, testCard.defense);

		// Check to see it damages on turn end
		GameModel.EndTurn();
		GameModel.Update(2);
		Assert.AreEqual(0, GameModel.EnemyAlliesCount(null));
		Assert.AreEqual(true, GameModel.GraveyardContains(testCard, null));
	}
}
