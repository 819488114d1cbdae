/*
 * Card 174 is given durability 1 and placed beside weapon 188 on a side-0 hero. Each test destroys
 * it with Damage(99) and runs GameModel.Update(5), then expects the weapon's durability to go from
 * 2 to 3. The cases are your own turn, originalOwner set to 1, and after EndTurn passes play to
 * the other side.
 */
using UnityEngine;
using SharpUnit;

public class se174_Test : TestCase
{
	QuasaRelCard testCard;
	QuasaRelCard weaponCard;
	QuasaRelCard heroCard;
	QuasaRelCard enemyCard;
	
	static int CARD_NUMBER = 174;

	public override void SetUp()
	{
		GameModel.model = new GameModel();

		testCard = new QuasaRelCard(CARD_NUMBER, 0);
		testCard.durability = 1;
		weaponCard = new QuasaRelCard(188, 0);
		heroCard = new QuasaRelCard(2, 0);
		enemyCard = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemyCard);

		GameModel.SetHero(heroCard);
		GameModel.AddItem(weaponCard);
		GameModel.AddItem(testCard);

		// A side-1 hero gives the opposing side a hero before any test ends a turn or resolves the
		// destruction.
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);
	}

	public override void TearDown()
	{
		
	}

	[Test]
	public void TestDestroyed()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
		Assert.AreEqual(1, testCard.durability);

		Assert.AreEqual(3, enemyCard.attack);
		Assert.AreEqual(2, weaponCard.durability);

		testCard.Damage(99);
		// The weapon is checked after Update, not directly after Damage.
		GameModel.Update(5);
		Assert.AreEqual(3, weaponCard.durability);
	}

	[Test]
	public void TestStolenDestroyed()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
		Assert.AreEqual(1, testCard.durability);

		Assert.AreEqual(3, enemyCard.attack);
		Assert.AreEqual(2, weaponCard.durability);

		testCard.originalOwner = 1;
		testCard.Damage(99);
		GameModel.Update(5);
		Assert.AreEqual(3, weaponCard.durability);
	}

	[Test]
	public void TestDestroyedOnEnemysTurn()
	{
		Assert.AreEqual(2, weaponCard.durability);

		GameModel.EndTurn();
		
		testCard.Damage(99);
		GameModel.Update(5);
		Assert.AreEqual(3, weaponCard.durability);
	}

}
