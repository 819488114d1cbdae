/*
 * Card 181 is added as a side-0 item after four allies, three for side 0 and one for side 1.
 * Destroying ally index 0 through GetAlly is expected to raise the card's attack by 1 each time,
 * from 1 to 2.
 */
using UnityEngine;
using SharpUnit;

public class se181_Test : TestCase
{
	QuasaRelCard testCard;
	
	static int CARD_NUMBER = 181;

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
	public void TestOnDestroyed()
	{
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);

		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
		
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 0));
		GameModel.AddAlly(new QuasaRelCard(21, 1));

		
		
		GameModel.AddItem(testCard);
		GameModel.GetAlly(0,null).DestroyCard();
		Assert.AreEqual(1, testCard.attack);
		GameModel.GetAlly(0,null).DestroyCard();
		Assert.AreEqual(2, testCard.attack);
	}

}
