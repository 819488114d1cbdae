/*
 * Tests card 42's ability. Its attack of 2 is expected to become 4 after OnUseAbility and return
 * to 2 at OnTurnStart. The enemy hero's health shows this: 30 to 28 when the attack is 2, then 28
 * to 24 when it is 4.
 */
using UnityEngine;
using SharpUnit;

public class se042_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    static int CARD_NUMBER = 42;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

    public override void TearDown()
    {

    }


    [SharpUnit.Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [SharpUnit.Test]
    public void TestUseAbilityCase()
    {
        var enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        Assert.AreEqual(30, enemyHero.curHealth);
        enemyHero.Damage(this.testCard.attack);
        Assert.AreEqual(28, enemyHero.curHealth);
        Assert.AreEqual(28, enemyHero.curHealth);
        this.testCard.OnUseAbility();
        enemyHero.Damage(this.testCard.attack);
        Assert.AreEqual(24, enemyHero.curHealth);
        this.testCard.OnTurnStart();
        Assert.AreEqual(2, this.testCard.attack);
    }
}
