/*
 * Checks card 33's ability on an item already in play. Aimed with SetTarget and fired with
 * OnUseAbility, it raises the item's durability from 3 to 4 and leaves the item count at 1. SetUp
 * builds a fresh GameModel.model and a new card before each test.
 */
using UnityEngine;
using SharpUnit;

public class se033_Test : TestCase
{
	private const int CARD_NUMBER = 33;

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
	public void TestGainDurability()
	{
		QuasaRelCard leaf = new QuasaRelCard(41);
		QuasaRelCard scimitar = new QuasaRelCard(182);


		GameModel.AddAlly(leaf);
		GameModel.AddItem(scimitar);

		Assert.AreEqual(3, scimitar.durability);
		Assert.AreEqual(1, GameModel.ItemsCount());

		testCard.SetTarget(scimitar);
		testCard.OnUseAbility();
		Assert.AreEqual(1, GameModel.ItemsCount());
		Assert.AreEqual(4, scimitar.durability);
	}
}
