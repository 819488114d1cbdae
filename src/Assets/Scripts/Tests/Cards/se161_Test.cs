using UnityEngine;
using System;
using Random = UnityEngine.Random;
using SharpUnit;

/// <summary>
/// Tracks the hero's health while card 161 is in play and after it is removed. An enemy card 80 is
/// attached to the hero and targets it. After each pair of EndTurn calls and a five-second hero
/// Update, health falls by one (30→29→28), and the attached card is gone after the first pair. Once
/// card 161 is removed with RemoveItem, health stays at 28.
/// </summary>
public class se161_Test: TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 161;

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
		GameModel.AddDeck(new QuasaRelCard(1, 0));
		GameModel.AddDeck(new QuasaRelCard(1, 0));
		Assert.AreEqual(30, hero.curHealth);

		GameModel.SetCurSide(1);
		QuasaRelCard attachedCard = new QuasaRelCard(80, 1);
		hero.AttachCard(attachedCard);
		attachedCard.SetTarget(hero);
		Assert.AreEqual(1, hero.attachedCards.Count);

		GameModel.EndTurn();


		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);




		// Casting alone changes nothing at once: the attachment is still counted until turns have
		// passed.
		Assert.AreEqual(1, hero.attachedCards.Count);

		GameModel.EndTurn();
		GameModel.EndTurn();

		// Health is read only after two EndTurn calls and a hero Update, so each loss is measured
		// over a full round.
		hero.Update(5f);

		Assert.AreEqual(29, hero.curHealth);
		Assert.AreEqual(0, hero.attachedCards.Count);

		GameModel.EndTurn();
		GameModel.EndTurn();
		hero.Update(5f);
		Assert.AreEqual(28, hero.curHealth);

		// No further loss is expected after this, so the drop to 28 depends on card 161 still
		// being in play.
		GameModel.RemoveItem(testCard);

		GameModel.EndTurn();
		GameModel.EndTurn();

		hero.Update(5f);

		Assert.AreEqual(28, hero.curHealth);
	}
}
