/*
 * Checks the damage a hero deals when attacking with card 185 equipped.
 */
using UnityEngine;
using SharpUnit;

public class sf185_Test: TestCase {

    private QuasaRelCard testCard;

    public sf185_Test(){
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(185, CardSet.Fates, 0 );
    }

    public override void TearDown() {
    }

    [Test]
    public void TestAbility() {
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        GameModel.AddItem(testCard);
        QuasaRelCard enemy = new QuasaRelCard(33, CardSet.Fates, 1);
        GameModel.AddAlly(enemy);
        GameModel.Attack(hero, enemy);
        // The enemy is expected to lose the item's attack plus one more point, so the check reads
        // the item's attack instead of a fixed number.
        Assert.AreEqual( enemy.maxHealth- testCard.attack - 1, enemy.curHealth);
    }

}
