using UnityEngine;
using SharpUnit;

public class se032_Test : TestCase
{
	private const int CARD_NUMBER = 32;

	private QuasaRelCard testCard;
	private QuasaRelCard hero;
	private QuasaRelCard enemyHero;

	public override void SetUp()
	{
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(CARD_NUMBER);
		hero = new QuasaRelCard(1);
		GameModel.SetHero(hero);
		enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
	}

	public override void TearDown()
	{
		// Code to execute after the EACH test (i.e. cleanup code)
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOnSummoned()
	{
		QuasaRelCard buffed = new QuasaRelCard(21);
		GameModel.AddAlly(buffed);

		Assert.AreEqual(buffed.attack, buffed.baseAttack);
		Assert.AreEqual(testCard.attack, testCard.baseAttack);

		// The buff follows the turn: +1 on this side's turn, gone on the opponent's, back again,
		// so the side is set before summoning.
		GameModel.SetCurSide(PlayerSide.Player1);
		GameModel.AddAlly(testCard); // buffs the ally

		Assert.AreEqual(buffed.attack, buffed.baseAttack + 1);
		Assert.AreEqual(testCard.attack, testCard.baseAttack + 1);

		QuasaRelCard secondCard = new QuasaRelCard(CARD_NUMBER);
		// While one copy is in play, a second copy must report that it cannot be cast.
		Assert.AreEqual(false, secondCard.CanCast()); // Cannot cast because already 1

		// player 2's turn
		GameModel.EndTurn();
		Assert.AreEqual(buffed.attack, buffed.baseAttack); // no more buff
		Assert.AreEqual(testCard.attack, testCard.baseAttack); // no more buff

		// player 1's turn again
		GameModel.EndTurn();
		Assert.AreEqual(buffed.attack, buffed.baseAttack + 1); // re-buff
		Assert.AreEqual(testCard.attack, testCard.baseAttack + 1); // re-buff

		// now testCard dies, and no more buff
		testCard.Damage(4);
		testCard.Update(5f); // kill

		// Once the card is in the graveyard, the buff must leave both the ally and the card
		// itself.
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(buffed.attack, buffed.baseAttack); // no more buff
		Assert.AreEqual(testCard.attack, testCard.baseAttack); // no more buff
	}
}
