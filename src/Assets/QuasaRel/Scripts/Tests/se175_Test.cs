/*
 * Card 175 is cast from hand by side 0, and that should make the side-0 hero a Protector until the
 * card is destroyed. In TestEffect, after EndTurn the opponent counts one Protector. A side-1 card
 * 71 cast next must then list only that hero as its target, even with a side-0 ally on the board.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class se175_Test : TestCase
{
	QuasaRelCard testCard;
	QuasaRelCard heroCard;
	
	static int CARD_NUMBER = 175;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(CARD_NUMBER, 0);
		heroCard = new QuasaRelCard(2, 0);

		GameModel.SetHero(heroCard);
	}

	public override void TearDown()
	{
		
	}

	[Test]
	public void TestSetup()
	{
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.True(GameModel.CheckIsProtector(heroCard));
		testCard.Damage(99);
		Assert.False(GameModel.CheckIsProtector(heroCard));
	}

	[Test]
	public void TestEffect()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		// The assertion at the end expects this hero, not heroCard from SetUp, to be the only
		// target.
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

		// Untargetable Ally
		QuasaRelCard untargetableAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(untargetableAlly);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		// Make sure you have a Protector
		GameModel.EndTurn();
		int count = GameModel.EnemyProtectorCount();
		Assert.AreEqual(1, count);

		// Now use an ability and see it can only target the hero
		QuasaRelCard ws = new QuasaRelCard(71, 1);
		GameModel.AddHand(ws);
		GameModel.Cast(ws);
		List<QuasaRelCard> targs = ws.GetTargets();
		Assert.AreEqual(1, targs.Count);
		Assert.True(targs[0] == hero);
	}

}
