/*
 * Tests card 59 on a board rebuilt in SetUp: the test card and an enemy ally 20 on the board, and
 * two cards in the test side's deck.
 */
using SharpUnit;
using System;
using UnityEngine;

public class se059_Test : TestCase
{
	private QuasaRelCard testCard;
	private QuasaRelCard enemyCard;
	private QuasaRelCard testCard0, testCard1;
	private static int CARD_NUMBER = 59;

	public override void SetUp()
	{
		GameModel.model = new GameModel ();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
		GameModel.AddAlly (testCard);

		this.enemyCard = new QuasaRelCard (20, 1);
		GameModel.AddAlly (enemyCard);

		this.testCard0 = new QuasaRelCard (21, 0);
		GameModel.AddDeck (testCard0);

		this.testCard1 = new QuasaRelCard (22, 0);
		GameModel.AddDeck (testCard1);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestOnAttackDamage()
	{
		Assert.AreEqual (1, GameModel.AlliesCount (0, null));
		// The hand size is taken before the attack, so the check is a relative gain of one card.
		// The two deck cards from SetUp give a draw something to take.
		int handCount = GameModel.HandCount ();
		GameModel.Attack (testCard, enemyCard);
		Assert.AreEqual (handCount + 1, GameModel.HandCount ());
	}

	[Test]
	public void TestValnotecTarget()
	{
		QuasaRelCard card120 = new QuasaRelCard(120, 0);
		GameModel.AddHand (card120);
		// Card 120, once in hand, is expected to list the test card among its targets.
		Assert.True (card120.GetTargets ().Contains (testCard));

	}

}
