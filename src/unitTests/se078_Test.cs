/*
 * Tests card 78, whose cast hits both heroes and the allies on both sides. The tests check how the
 * game state settles when heroes reach zero. SetUp resets the static GameModel before each test.
 * The end-of-game tests set hero health by hand, cast the card, and call GameModel.Update before
 * reading CurGameState.
 */
using SharpUnit;
using UnityEngine;

public class se078_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 78;
	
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
	public void TestOnCard()
	{
		GameModel.SetHero(new QuasaRelCard(1, 1));
		GameModel.SetHero(new QuasaRelCard(1, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		GameModel.AddHand(testCard);
		
		testCard.OnCast();
		// Both heroes drop to 25 from their starting health, and all three allies drop to 0.
		Assert.AreEqual(25, GameModel.GetEnemyHero().curHealth);
		Assert.AreEqual(25, GameModel.GetHero().curHealth);
		Assert.AreEqual(0, GameModel.GetAlly(0).curHealth);
		Assert.AreEqual(0, GameModel.GetAlly(1).curHealth);
		Assert.AreEqual(0, GameModel.GetEnemyAlly(0).curHealth);
	}
	
	[Test]
	public void TestForDraw1()
	{
		QuasaRelCard c1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(c1);
		QuasaRelCard c2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(c2);
		c1.curHealth = 5;
		c2.curHealth = 5;
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		GameModel.AddHand(testCard);
		
		testCard.OnCast();
		// Both heroes start at 5, so neither outlasts the other, and the state reads tie.
		GameModel.Update(10);
		
		Assert.True(GameModel.CurGameState() == GameState.GameStateType.tie);
	}
	
	[Test]
	public void TestForOnDamageRetaliation()
	{
		QuasaRelCard card1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(card1);
		QuasaRelCard card2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(card2);
		card1.curHealth = 6;
		card2.curHealth = 5;
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(57, 1));
		GameModel.AddHand(testCard);
		
		testCard.OnCast();
		// The friendly hero starts with 6, one more than the enemy hero, yet with card 57 on the
		// enemy side the result is still a tie.
		GameModel.Update(10);

		Assert.True(GameModel.CurGameState() == GameState.GameStateType.tie);
	}
	
	[Test]
	public void TestForOnDeathRetaliation()
	{
		QuasaRelCard card1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(card1);
		QuasaRelCard card2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(card2);
		card1.curHealth = 7;
		card2.curHealth = 5;
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(41, 1));
		GameModel.AddHand(testCard);
		
		testCard.OnCast();
		// Starting at 7 with card 41 on the enemy side, the friendly hero still ends at 0, and the
		// state reads victory.
		GameModel.Update(30);
		Assert.AreEqual(0, card1.curHealth);
		Assert.True(GameModel.CurGameState() == GameState.GameStateType.victory);
	}
	
	[Test]
	public void TestForWin()
	{
		QuasaRelCard card1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(card1);
		QuasaRelCard card2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(card2);
		QuasaRelCard count = new QuasaRelCard(68, 0);
		GameModel.AddHand(count);
		count.SetTarget(card1);
		// Card 68 is cast on the friendly hero before its health is set. Starting from 6 with the
		// same board as above, the hero then ends at 1 instead of 0.
		count.OnCast();
		
		card1.curHealth = 6;
		card2.curHealth = 5;
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(41, 1));
		GameModel.AddHand(testCard);
		
		testCard.OnCast();
		GameModel.Update(30);
		Assert.AreEqual(1, card1.curHealth);
		Assert.True(GameModel.CurGameState() == GameState.GameStateType.victory);
	}
	
	[Test]
	public void TestAIAction()
	{
		GameModel.SetHero(new QuasaRelCard(1, 1));
		GameModel.SetHero(new QuasaRelCard(1, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		GameModel.AddHand(testCard);
		
		// Traced scores: -2.4 with full heroes, then 17.6 (up 20) after the enemy hero takes 26,
		// then -22.4 (down 40) once the friendly hero also takes 26.
		Assert.AreEqual(-2.4f, testCard.AI_ActionScore());
		GameModel.GetEnemyHero().Damage(26);
		Assert.AreEqual(17.6f, testCard.AI_ActionScore());
		GameModel.GetHero().Damage(26);
		Assert.AreEqual(-22.4f, testCard.AI_ActionScore());
	}
}
