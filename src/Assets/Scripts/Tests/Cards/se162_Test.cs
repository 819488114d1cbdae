using UnityEngine;
using System;
using Random = UnityEngine.Random;
using SharpUnit;

/// <summary>
/// Checks that card 162, cast by side 0, freezes an enemy ally that attacks the hero, and that
/// later attacks stop freezing once the card is removed. Ally 21 has attack 3 but the hero loses
/// only 1, which matches the card's defense of 2 (3 − 2 = 1). The attacker then has a positive
/// frozenCountdown. Ally 26, which did not attack, can still attack.
/// </summary>
public class se162_Test: TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 162;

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
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

		GameModel.AddDeck(new QuasaRelCard(1, 0));
		GameModel.AddDeck(new QuasaRelCard(1, 0));

		QuasaRelCard newCard1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(newCard1);

		QuasaRelCard newCard2 = new QuasaRelCard(26, 1);
		GameModel.AddAlly(newCard2);

		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(30, hero.curHealth);
		Assert.AreEqual(3, newCard1.attack);
		Assert.AreEqual(2, testCard.defense);



		GameModel.SetCurSide(1);

		GameModel.Attack(newCard1, hero);
		Assert.AreEqual(29, hero.curHealth);
		Assert.True(newCard1.frozenCountdown > 0);
		// The attacker is still frozen after two EndTurn calls and can attack again only after a
		// third.
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.AreEqual(false, newCard1.CanAttack());
		Assert.True(newCard1.frozenCountdown > 0);

		Assert.AreEqual(true, newCard2.CanAttack());

		GameModel.EndTurn();
		Assert.AreEqual(true, newCard1.CanAttack());
		Assert.AreEqual(true, newCard2.CanAttack());

		GameModel.SetCurSide(0);
		// The item is removed with side 0 current, the side that cast it. Side 1 then attacks for
		// the full 3 (29→26), and frozenCountdown stays at 0.
		GameModel.RemoveItem(testCard);
		GameModel.SetCurSide(1);

		GameModel.Attack(newCard1, hero);
		Assert.AreEqual(26, hero.curHealth);
		Assert.AreEqual(0, newCard1.frozenCountdown);



	}
}
