/*
 * Tests card 37's ability, which spends its hero's shadow energy to act on an enemy ally. The
 * first test shows a normal ally's attack dropping from 3 to 0 for 1 energy. The second shows the
 * card is highlighted as action-ready only once its hero has energy. The third shows a
 * Prophecies-set ally keeping its attack while energy is still spent, then checks a later use
 * after another card has been cast.
 */
using UnityEngine;
using SharpUnit;

public class se037_Test : TestCase
{
	private const int CARD_NUMBER = 37;

	private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(CARD_NUMBER);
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
	public void TestReduceHeroSE()
	{
		QuasaRelCard hero = new QuasaRelCard(2);
		QuasaRelCard enemyHero = new QuasaRelCard(3, 1);

		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		QuasaRelCard enemyAlly2 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.AddAlly(enemyAlly2);

		// Mana is set high so that only shadow energy can gate the ability.
		GameModel.availableMana = 100;
	
		GameModel.SetHero(hero);
		GameModel.SetHero(enemyHero);

		// GetHero(testCard) reads the hero on testCard's side, whose energy pays for the ability.
		GameModel.GetHero(testCard).SetShadowEnergy(10);

		Assert.AreEqual(10, GameModel.GetHero(testCard).shadowEnergy);
		Assert.AreEqual(3, enemyAlly.attack);

		Assert.True(testCard.CanUseAbility());
		GameModel.Cast(testCard);

		testCard.SetTarget(enemyAlly);
		testCard.OnUseAbility();

		Assert.AreEqual(9, GameModel.GetHero(testCard).shadowEnergy);
		Assert.AreEqual(0, enemyAlly.attack);
	}

	[Test]
	public void AbilityWithNoResources()
	{
		GameModel.AddAlly(testCard);

		testCard.MakeReadied();

		// With attack zeroed the card cannot qualify by attacking, so any highlight must come from
		// its ability.
		testCard.attack = 0;
		testCard.baseAttack = 0;

		QuasaRelCard hero = new QuasaRelCard(2);
		GameModel.SetHero(hero);

		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemyAlly);

		GameModel.GetActionReadyCards();
		Assert.AreEqual(0, GameModel.gameData.highlightedCards.Count);

		hero.shadowEnergy = 10;
		// With 10 energy on the hero, the card becomes the single highlighted card, and the enemy
		// ally is not among them.
		GameModel.GetActionReadyCards();
		Assert.AreEqual(1, GameModel.gameData.highlightedCards.Count);

		Assert.True(GameModel.gameData.highlightedCards.Contains(testCard));
	}

	[Test]
	public void TestImmuneToShadowAbilities()
	{
		QuasaRelCard hero = new QuasaRelCard(2);
		QuasaRelCard enemyHero = new QuasaRelCard(3, 1);
		
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 1);
		QuasaRelCard enemyImmuneAlly = new QuasaRelCard(21, CardSet.Prophecies, 1);
		GameModel.AddAlly(enemyImmuneAlly);
		GameModel.AddAlly(enemyAlly);
		
		GameModel.availableMana = 100;
		
		GameModel.SetHero(hero);
		GameModel.SetHero(enemyHero);
		
		GameModel.GetHero(testCard).SetShadowEnergy(10);
		
		Assert.AreEqual(10, GameModel.GetHero(testCard).shadowEnergy);
		Assert.AreEqual(3, enemyAlly.attack);
		Assert.AreEqual(2, enemyImmuneAlly.attack);
		
		Assert.True(testCard.CanUseAbility());
		GameModel.Cast(testCard);
		
		testCard.SetTarget(enemyImmuneAlly);
		testCard.OnUseAbility();
		
		Assert.AreEqual(9, GameModel.GetHero(testCard).shadowEnergy);
		Assert.AreEqual(2, enemyImmuneAlly.attack);

		GameModel.EndTurn();

		QuasaRelCard lavaBurst = new QuasaRelCard(119, CardSet.Prophecies, 1);
		GameModel.AddHand(lavaBurst);
		GameModel.Cast(lavaBurst);
		lavaBurst.SetTarget(enemyAlly);
		lavaBurst.OnCast();

		GameModel.EndTurn();
		// After the two turn ends the hero's energy reads 10 again, not the 9 left by the first
		// use.
		Assert.AreEqual(10, GameModel.GetHero(testCard).shadowEnergy);

		GameModel.Cast(testCard);
		
		testCard.SetTarget(enemyAlly);
		testCard.OnUseAbility();
		
		Assert.AreEqual(3, enemyAlly.attack);
		// This use leaves attack at 3 and takes 3 energy, from 10 down to 7.
		Assert.AreEqual(7, GameModel.GetHero(testCard).shadowEnergy);

	}
}
