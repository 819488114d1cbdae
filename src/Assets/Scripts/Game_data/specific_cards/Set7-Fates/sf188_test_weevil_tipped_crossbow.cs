/*
 * Runs three attack scenarios with card 188 equipped by player 0 and items owned by both sides,
 * then checks item durability and hero health. SetUp creates both heroes, so each test only adds
 * items and starts the attack. The tests differ in the item numbers used and in which hero
 * attacks.
 */
using UnityEngine;
using SharpUnit;

public class sf188_Test: TestCase {

    private QuasaRelCard testCard;
    private QuasaRelCard myhero;
	private QuasaRelCard enemyhero;

    public sf188_Test(){
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(188, CardSet.Fates, 0 );

		myhero = new QuasaRelCard(1, 0);
		enemyhero = new QuasaRelCard(2, 1);
        GameModel.SetHero(myhero);
        GameModel.SetHero(enemyhero);
    }

    public override void TearDown() {
    }

    [Test]
    public void TestNoAbilityOnOffense() {
        GameModel.AddItem(testCard);

		QuasaRelCard enemyItem1 = new QuasaRelCard(165, 1);
		QuasaRelCard enemyItem2 = new QuasaRelCard(184, 1);
		QuasaRelCard myItem = new QuasaRelCard(165, 0);
		GameModel.AddItem( enemyItem1 );
		GameModel.AddItem( enemyItem2 );
		GameModel.AddItem( myItem );
		GameModel.Attack(myhero, enemyhero);
		GameModel.Update(20);
		// With 165 as the item number, neither hero is expected to lose health, and the enemy
		// items keep durability 4 and 3.
		Assert.AreEqual(4, enemyItem1.durability);
		Assert.AreEqual(3, enemyItem2.durability);
		Assert.AreEqual(30, enemyhero.curHealth );
		Assert.AreEqual(4, myItem.durability);
		Assert.AreEqual(1, testCard.durability);
		Assert.AreEqual(30, myhero.curHealth );
    }

	[Test]
	public void TestAbilityOnOffense() {
		GameModel.AddItem(testCard);
		QuasaRelCard enemyItem1 = new QuasaRelCard(167, 1);
		QuasaRelCard enemyItem2 = new QuasaRelCard(184, 1);
		QuasaRelCard myItem = new QuasaRelCard(167, 0);
		GameModel.AddItem( enemyItem1 );
		GameModel.AddItem( enemyItem2 );
		GameModel.AddItem( myItem );
		GameModel.Attack(myhero, enemyhero);
		GameModel.Update(20);
		// Swapping 165 for 167 is the only setup change from the previous test, yet the enemy
		// items drop to 2, the own item to 3 and the enemy hero to 29.
		Assert.AreEqual(2, enemyItem1.durability);
		Assert.AreEqual(2, enemyItem2.durability);
		Assert.AreEqual(29, enemyhero.curHealth );
		Assert.AreEqual(3, myItem.durability);
		Assert.AreEqual(1, testCard.durability);
		Assert.AreEqual(30, myhero.curHealth );
	}

	[Test]
	public void TestAbilityOnDefense() {
		GameModel.AddItem(testCard);
		QuasaRelCard enemyItem1 = new QuasaRelCard(167, 1);
		QuasaRelCard enemyItem2 = new QuasaRelCard(184, 1);
		QuasaRelCard myItem = new QuasaRelCard(167, 0);
		GameModel.AddItem( enemyItem1 );
		GameModel.AddItem( enemyItem2 );
		GameModel.AddItem( myItem );
		GameModel.EndTurn();
		// Ending the turn alone is expected to cost the enemy hero one health, before any attack
		// happens.
		Assert.AreEqual(29, enemyhero.curHealth );
		GameModel.Attack(enemyhero, myhero);
		GameModel.Update(20);
		Assert.AreEqual(3, myItem.durability);
		Assert.AreEqual(1, testCard.durability);
		Assert.AreEqual(30, myhero.curHealth );
		Assert.AreEqual(2, enemyItem1.durability);
		Assert.AreEqual(2, enemyItem2.durability);
		// Defending is expected to cost the enemy hero a second point, and to leave every item
		// with the same durability as in the attacking case.
		Assert.AreEqual(28, enemyhero.curHealth );
		Assert.AreEqual(3, myItem.durability);
		Assert.AreEqual(1, testCard.durability);
		Assert.AreEqual(30, myhero.curHealth );

	}

}
