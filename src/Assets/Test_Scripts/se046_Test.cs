/*
 * Tests card 46's ability, which moves 3 points from current health to attack. A card at 5 health
 * and 2 attack becomes 2 health and 5 attack. After 1 damage, 4 health and 2 attack becomes 1
 * health and 5 attack. CanUseAbility is expected true at 4 health and false at 3, and the changed
 * stats are expected to last through EndTurn. SetUp gives each side a card 1 hero and side 0 one
 * card 26 resource.
 */
using UnityEngine;
using SharpUnit;

public class se046_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    static int CARD_NUMBER = 46;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        this.testCard = new QuasaRelCard(CARD_NUMBER, 0);

        QuasaRelCard friendlyHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(friendlyHero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);

        QuasaRelCard paladin = new QuasaRelCard(26, 0);
        GameModel.AddResource(paladin);

        // Mana is computed from the single resource before any test calls CanUseAbility or
        // OnUseAbility.
        GameModel.UpdateAvailableMana();
    }

    public override void TearDown()
    {

    }

    [SharpUnit.Test]
    public void TestChangeStats()
    {
        Assert.AreEqual(5, this.testCard.curHealth);
        Assert.AreEqual(2, this.testCard.attack);
        Assert.True(this.testCard.CanUseAbility());
        this.testCard.OnUseAbility();
        Assert.AreEqual(2, this.testCard.curHealth);
        Assert.AreEqual(5, this.testCard.attack);
    }

    [SharpUnit.Test]
    public void TestChangeStatsDamaged()
    {
        Assert.AreEqual(5, this.testCard.curHealth);
        Assert.AreEqual(2, this.testCard.attack);
        this.testCard.Damage(1);

        Assert.AreEqual(4, this.testCard.curHealth);
        Assert.True(this.testCard.CanUseAbility());
        this.testCard.OnUseAbility();
        Assert.AreEqual(1, this.testCard.curHealth);
        Assert.AreEqual(5, this.testCard.attack);
    }

    [SharpUnit.Test]
    public void TestUnableToChangeStats()
    {
        Assert.AreEqual(5, this.testCard.curHealth);
        Assert.AreEqual(2, this.testCard.attack);
        // 2 damage leaves 3 health, and at 3 health the ability is expected to be unusable.
        this.testCard.Damage(2);

        Assert.AreEqual(3, this.testCard.curHealth);
        Assert.False(this.testCard.CanUseAbility());
    }

    [SharpUnit.Test]
    public void TestChangedStatsAfterTurnEnd()
    {
        this.testCard.OnUseAbility();
        Assert.AreEqual(2, this.testCard.curHealth);
        Assert.AreEqual(5, this.testCard.attack);
        // Ending the turn is expected to leave both the lowered health and the raised attack as
        // they were.
        GameModel.EndTurn();
        Assert.AreEqual(2, this.testCard.curHealth);
        Assert.AreEqual(5, this.testCard.attack);
    }
}
