using UnityEngine;
using System;
using Random = UnityEngine.Random;
using SharpUnit;

/// <summary>
/// Checks how card 163, cast by side 0, changes attacks by enemy allies on the hero. Three
/// attackers are traced in turn: ally 21, ally 25 and ally 76 from CardSet.Fates. Each result is
/// read after a five-second Update on the attacker. The assertions before the first attack fix the
/// numbers the trace starts from.
/// </summary>
public class se163_Test: TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 163;

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER);
	}

	public override void TearDown () {
	}

	[Test]
	public void TestSetup () {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse () {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(20, 1);
		GameModel.SetHero(enemyHero);

		
		QuasaRelCard newCard1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(newCard1);				

		

		GameModel.SetCurSide(0);		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);


		Assert.AreEqual(30, hero.curHealth);
		Assert.AreEqual(2, testCard.defense);
		Assert.AreEqual(3, newCard1.attack);
		Assert.AreEqual(4, newCard1.curHealth);


		GameModel.SetCurSide(1);
		// Ally 21 hits for 3 and the defense of 2 leaves 1 damage (30→29). After its update the
		// ally is down one health (4→3) and durability reads 3.
		GameModel.Attack(newCard1, hero);		

		Assert.AreEqual(29, hero.curHealth);

		newCard1.Update(5f);
		Assert.AreEqual(3, newCard1.curHealth);
		Assert.AreEqual(3, testCard.durability);

		QuasaRelCard newCard2 = new QuasaRelCard(25, 1);
		GameModel.AddAlly(newCard2);
		// Ally 25 ends in the graveyard after attacking, and neither hero health (29) nor
		// durability (3) changes.
		GameModel.Attack(newCard2, hero);

		newCard2.Update(5f);

		Assert.AreEqual(29, hero.curHealth);
		Assert.AreEqual(3, testCard.durability);
		Assert.True(GameModel.GraveyardContains(newCard2, null));

		QuasaRelCard newCard3 = new QuasaRelCard(76, CardSet.Fates, 1);
		GameModel.AddAlly(newCard3);
		// Ally 76 keeps attack 3 and health 5, the hero drops from 29 to 28, and durability falls
		// from 3 to 2, the only attack here that lowers it.
		GameModel.Attack(newCard3, hero);
		newCard3.Update(5f);
		Assert.AreEqual(3, newCard3.attack);
		Assert.AreEqual(5, newCard3.curHealth);
		Assert.AreEqual(28, hero.curHealth);
		Assert.AreEqual(2, testCard.durability);
	}
}
