/*
 * Checks that a hero holding card 181 gets back to full health after its attack kills an enemy
 * left at 1 health.
 */
using UnityEngine;
using SharpUnit;

public class sf181_Test: TestCase {

    private QuasaRelCard testCard;

    public sf181_Test(){
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(181, CardSet.Fates, 0 );
    }

    public override void TearDown() {
    }

    [Test]
    public void TestAbility() {
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        // One point of damage gives the final check something to restore, and the assert confirms
        // the damage took.
        hero.Damage(1);
        Assert.AreEqual(hero.maxHealth - 1, hero.curHealth);
        GameModel.AddItem(testCard);

        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);

        enemy.Damage( enemy.maxHealth - 1);
        Assert.AreEqual(1, enemy.curHealth);
        GameModel.Attack(hero, enemy);
        // Advancing the enemy lets its death resolve before the graveyard check.
        enemy.Update(5f);
        Assert.True( GameModel.GraveyardContains(enemy));
        Assert.AreEqual( hero.maxHealth , hero.curHealth);
    }

}
