/*
 * Exercises card 172, an armor item for side 0, in combat. SetUp replaces the shared
 * GameModel.model so each test starts fresh, then seats a side-0 hero, the item and a side-1 ally.
 * The tests check the hero's health and the attacker's attack after GameModel.Attack.
 */
using UnityEngine;
using SharpUnit;

public class se172_Test : TestCase
{
	QuasaRelCard testCard;
	QuasaRelCard heroCard;
	QuasaRelCard enemyCard;
	
	static int CARD_NUMBER = 172;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(CARD_NUMBER, 0);

		enemyCard = new QuasaRelCard(21, 1);

		heroCard = new QuasaRelCard(2, 0);

		GameModel.SetHero(heroCard);
		GameModel.AddItem(testCard);
		GameModel.AddAlly(enemyCard);
	}

	public override void TearDown()
	{
		
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
		Assert.True(heroCard.cardType == CardTypeEnum.Hero);
		Assert.True(enemyCard.cardType == CardTypeEnum.Ally);
	}

	[Test]
	public void TestDamageToHero()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
		Assert.True(heroCard.cardType == CardTypeEnum.Hero);
		Assert.True(testCard.cardSubType == CardSubTypeEnum.Armor);
		Assert.AreEqual(3, enemyCard.attack);
		Assert.AreEqual(30, heroCard.curHealth);

		GameModel.Attack(enemyCard, heroCard);
		// The right side reads enemyCard.attack after the attack, so it uses the reduced value the
		// next line expects to be 2, not the starting 3.
		Assert.AreEqual(heroCard.maxHealth - (enemyCard.attack - testCard.durability), heroCard.curHealth);
		Assert.AreEqual(2, enemyCard.attack);
	}

	[Test]
	public void TestWithNoDamage()
	{
		QuasaRelCard ally = new QuasaRelCard(47, 1);
		GameModel.AddAlly(ally);
		Assert.AreEqual(1, ally.attack);

		GameModel.Attack(ally, heroCard);
		Assert.AreEqual(heroCard.maxHealth, heroCard.curHealth);
		Assert.AreEqual(1, ally.attack);
	}

	[Test]
	public void TestDamageWhenDefend()
	{
		QuasaRelCard defender = new QuasaRelCard(186, 0);
		GameModel.AddItem(defender);

		Assert.AreEqual(3, enemyCard.attack);
		// Here the hero attacks, yet the side-1 ally is still expected to lose one attack.
		GameModel.Attack(heroCard, enemyCard);
		Assert.AreEqual(2, enemyCard.attack);
	}
}
