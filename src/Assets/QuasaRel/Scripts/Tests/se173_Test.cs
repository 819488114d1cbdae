/*
 * Card 173 is attached to a side-0 ally. An enemy ally's attack drops that ally from 4 to 1
 * health, and the card's ability, aimed with SetTarget before OnUseAbility, should raise it to 2.
 * SetUp forces cardType to Ally on both copies of card 21.
 */
using UnityEngine;
using SharpUnit;

public class se173_Test : TestCase
{
	QuasaRelCard testCard;
	QuasaRelCard allyCard;
	QuasaRelCard enemyCard;
	
	static int CARD_NUMBER = 173;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(CARD_NUMBER, 0);
		allyCard = new QuasaRelCard(21, 0);
		allyCard.cardType = CardTypeEnum.Ally;
		// The card is attached to the ally here and is also added as an item below.
		allyCard.AttachCard(testCard);
		enemyCard = new QuasaRelCard(21, 1);
		enemyCard.cardType = CardTypeEnum.Ally;

		GameModel.AddItem(testCard);
		GameModel.AddAlly(allyCard);
		GameModel.AddAlly(enemyCard);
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
	public void TestUseAbility()
	{
		// Make sure ally starts with 4 health
		Assert.AreEqual(4, allyCard.curHealth);

		// Take damage from the enemy
		Assert.AreEqual(3, enemyCard.attack);
		GameModel.Attack(enemyCard, allyCard);
		Assert.AreEqual(1, allyCard.curHealth);

		// Use ability, it should heal 1 damage
		testCard.SetTarget(allyCard);
		testCard.OnUseAbility();

		Assert.AreEqual(2, allyCard.curHealth);
	}


}
