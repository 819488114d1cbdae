/*
 * Card 177 sits on a side-0 hero, and SetUp puts two cards in the deck. The tests count hand size
 * after damage to the hero. An attack by side-1 card 21 leaves it at 1 and one by card 48 raises
 * it to 2. A card 71 cast at a hero should deal 4 damage and add one card.
 */
using UnityEngine;
using SharpUnit;

public class se177_Test : TestCase
{
	QuasaRelCard testCard;
	QuasaRelCard hero;
	
	static int CARD_NUMBER = 177;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(CARD_NUMBER, 0);
		hero = new QuasaRelCard(1, 0);

		GameModel.SetHero(hero);
		GameModel.AddItem(testCard);

		// add some cards to your deck
		GameModel.AddDeck(new QuasaRelCard(21, 0));
		GameModel.AddDeck(new QuasaRelCard(21, 0));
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
	public void TestWithAttack()
	{
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		QuasaRelCard creature = new QuasaRelCard(48, 1);
		GameModel.AddAlly(ally);
		GameModel.AddAlly(creature);

		// The hand already holds one card before either attack.
		Assert.AreEqual(1, GameModel.HandCount());

		GameModel.Attack(ally, hero);
		Assert.AreEqual(1, GameModel.HandCount());
		GameModel.Attack(creature, hero);
		Assert.AreEqual(2, GameModel.HandCount());
	}

	[Test]
	public void TestWithAbility()
	{
		GameModel.AddItem(testCard);

		QuasaRelCard enemyHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(enemyHero);

		QuasaRelCard ws = new QuasaRelCard(71, 1);
		GameModel.AddHand(ws);

		Assert.AreEqual(0, GameModel.HandCount());
		ws.SetTarget(enemyHero);
		ws.OnCast();

		Assert.AreEqual(enemyHero.maxHealth-4, enemyHero.curHealth);
		Assert.AreEqual(1, GameModel.HandCount());
	}

}
