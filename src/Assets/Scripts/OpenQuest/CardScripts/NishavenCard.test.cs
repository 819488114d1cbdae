/*
 * Tests the hero from card 5, whose ability takes no target and hits allies on both sides. Three
 * allies end in the graveyard, while the ally from card 31 survives with 2 health. Each ally's
 * Update is stepped 6.5 seconds so deaths are resolved before the graveyard is checked.
 */
using UnityEngine;
using SharpUnit;

public class NishavenCard_Test : TestCase
{
	private QuasaRelCard testCard;

	private static int CARD_NUMBER = 5;

	public NishavenCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(5, 0);
		GameModel.SetHero(testCard);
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
	public void TargetIsDamaged()
	{
		QuasaRelCard enemyHero = new QuasaRelCard(2, 1);
		GameModel.SetHero(enemyHero);
		
		QuasaRelCard cardAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(cardAlly);

		QuasaRelCard cardAlly2 = new QuasaRelCard(22, 1);
		GameModel.AddAlly(cardAlly2);

		QuasaRelCard cardAlly3 = new QuasaRelCard(23, 0);
		GameModel.AddAlly(cardAlly3);

		QuasaRelCard cardAlly4 = new QuasaRelCard(31, 0);
		GameModel.AddAlly(cardAlly4);

		testCard.shadowEnergy = 5;
		Assert.AreEqual(true, testCard.CanUseAbility());

		// No SetTarget call is made: the ability is used straight after CanUseAbility passes with
		// 5 energy.
		testCard.OnUseAbility();

		cardAlly.Update(6.5f);
		cardAlly2.Update(6.5f);
		cardAlly3.Update(6.5f);
		cardAlly4.Update(6.5f);

		Assert.True(GameModel.GraveyardContains(cardAlly));
		Assert.True(GameModel.GraveyardContains(cardAlly2));
		Assert.True(GameModel.GraveyardContains(cardAlly3));
		Assert.AreEqual(2, cardAlly4.curHealth);
	}
}
