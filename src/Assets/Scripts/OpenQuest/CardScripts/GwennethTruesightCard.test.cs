/*
 * Tests the hero from card 4, whose ability needs an item from card 186 in play and gives it +2
 * attack and +2 durability. TestCanUseAbility traces the hero's attacks on an enemy hero starting
 * at 30 health, and shows the attack bonus lasting through one EndTurn and gone after the second.
 * TestStolenBuff destroys the buffed item and uses card 169's ability to move it back into the
 * hand. Casting it again must give its base attack, without the bonus.
 */
using UnityEngine;
using SharpUnit;

public class GwennethTruesightCard_Test : TestCase
{
	private QuasaRelCard testCard;

	private static int CARD_NUMBER = 4;

	public GwennethTruesightCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(4, 0);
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
	public void TestCanUseAbility()
	{
		GameModel.SetHero(testCard);
		testCard.ownerSide = 0;

		QuasaRelCard enemyHero = new QuasaRelCard(2, 1);
		GameModel.SetHero(enemyHero);
		
		QuasaRelCard cardAlly = new QuasaRelCard(21, 1);
		GameModel.AddAlly(cardAlly);

		testCard.shadowEnergy = 10;
		// With energy but no item in play, the ability is unavailable.
		Assert.False(testCard.CanUseAbility());

		QuasaRelCard weapon = new QuasaRelCard(186, 0);
		int attack = weapon.attack;
		int durability = weapon.durability;
		GameModel.AddItem(weapon);

		Assert.True(testCard.CanUseAbility());

		Assert.AreEqual(30, enemyHero.curHealth);
		GameModel.Attack(testCard, enemyHero);
		// One attack with the item takes the enemy hero from 30 to 29 and costs the item 1
		// durability.
		Assert.AreEqual(29, enemyHero.curHealth);
		Assert.AreEqual(durability-1, weapon.durability);
		weapon.durability = durability; // have to reset because it lost durability

		testCard.SetFullyExhausted(false);
		Assert.True(testCard.CanUseAbility());

		testCard.SetTarget(weapon);
		testCard.OnUseAbility();

		Assert.AreEqual(attack+2, weapon.attack);
		Assert.AreEqual(durability+2, weapon.durability);

		Assert.AreEqual(29, enemyHero.curHealth);
		GameModel.Attack(testCard, enemyHero);
		// With +2 attack the same attack deals 3, so 29 minus 3 leaves 26.
		Assert.AreEqual(26, enemyHero.curHealth);

		GameModel.EndTurn();

		Assert.AreEqual(weapon.attack, attack+2);

		GameModel.EndTurn();

		// The bonus outlasts the first EndTurn and is gone after the second, so attack is back at
		// its base.
		Assert.AreEqual(attack, weapon.attack);
	}

	[Test]
	public void TestStolenBuff()
	{
		GameModel.SetHero(testCard);
	
		QuasaRelCard enemyHero = new QuasaRelCard(2, 1);
		GameModel.SetHero(enemyHero);

		testCard.shadowEnergy = 10;

		QuasaRelCard weapon = new QuasaRelCard(186, 0);
		int attack = weapon.attack;
		GameModel.AddItem(weapon);
		
		testCard.SetTarget(weapon);
		testCard.OnUseAbility();

		Assert.AreEqual(attack+2, weapon.attack);

		weapon.Damage(99);
		// Damage of 99 destroys the item once Update runs, and the bonus drops off with it.
		weapon.Update(2.0f);

		Assert.AreEqual(attack, weapon.attack);

		GameModel.EndTurn();

		QuasaRelCard headMerc = new QuasaRelCard(169, 1);
		GameModel.AddItem(headMerc);

		headMerc.OnUseAbility();
	
		// The hand was empty, so its single card must be the destroyed item returned by card 169's
		// ability.
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(weapon));

		GameModel.Cast(weapon);

		// Casting the returned item gives base attack, so the earlier buff did not follow it.
		Assert.AreEqual(attack, weapon.attack);
	}
}
