/*
 * Tests card 58 of the Prophecies set, placed as a side 0 ally beside the side 0 hero, who holds a
 * weapon with attack 2. The asserts expect 3 damage when the hero attacks a side 1 ally and also
 * when that ally attacks the hero. When the hero attacks the enemy hero, only the weapon's 2
 * damage is expected.
 */
using UnityEngine;
using SharpUnit;

public class ex058_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(58, CardSet.Prophecies);
	}

	public override void TearDown() {}
	
	[Test]
	public void TestExtraDamage()
	{
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard weapon = new QuasaRelCard(192, 0);
        GameModel.AddItem(weapon);
        weapon.durability = 10;

        Assert.AreEqual(2, weapon.attack);
        GameModel.AddAlly(testCard); 
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);

        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);

        GameModel.Attack(hero, ally);
        Assert.AreEqual(ally.maxHealth - 3, ally.curHealth);
        // Health is restored between attacks so each assert measures one attack on its own.
        ally.curHealth = ally.maxHealth;
        Assert.AreEqual(hero.maxHealth - 3, hero.curHealth);

        GameModel.Attack(ally, hero);
        Assert.AreEqual(ally.maxHealth - 3, ally.curHealth);
        ally.curHealth = ally.maxHealth;

        GameModel.Attack(hero, enemyHero);
        Assert.AreEqual(enemyHero.maxHealth - 2, enemyHero.curHealth);
    }
}
