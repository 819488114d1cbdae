/*
 * Walks Super Focus through three stages: a lone ally that already carries attachments, the
 * arrival of a second ally that cancels the bonus, and that second ally's death restoring it.
 */
using SharpUnit;

public class SuperFocusCard_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public SuperFocusCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(97, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestUse()
    {
        QuasaRelCard testHero = new QuasaRelCard(1, 0);
        QuasaRelCard testAlly = new QuasaRelCard(22, 0);

        GameModel.SetHero(testHero);
        GameModel.AddAlly(testAlly);
        
        int testAllyAttack = testAlly.attack;

        QuasaRelCard abilityCard = new QuasaRelCard(154, 0);
        GameModel.AddHand(abilityCard);
        GameModel.Cast(abilityCard);
        abilityCard.SetTarget(testAlly);
        abilityCard.OnCast();

        // The first attachment is expected to add 2 attack.
        Assert.AreEqual(testAllyAttack + 2, testAlly.attack);

        GameModel.SetCurSide(1);        
        QuasaRelCard enemyAbilityCard = new QuasaRelCard(67, 1);
        GameModel.AddHand(enemyAbilityCard);
        GameModel.Cast(enemyAbilityCard);
        enemyAbilityCard.SetTarget(testAlly);
        enemyAbilityCard.OnCast();

        // The enemy attachment, cast with side 1 current, is expected to drop the ally's attack to
        // 0.
        Assert.AreEqual(0, testAlly.attack);
        
        GameModel.SetCurSide(0);
        Assert.AreEqual(1, GameModel.AlliesCount());
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.AreEqual(2, testAlly.attachedCards.Count);
        Assert.AreEqual(1, testHero.attachedCards.Count);
        
        // Base + 4 is the earlier +2 plus Super Focus's +2, and the enemy attachment's 0 is
        // expected to no longer apply.
        Assert.AreEqual(testAllyAttack + 4, testAlly.attack);

        QuasaRelCard attackCard = new QuasaRelCard(21, 0);
        GameModel.AddHand(attackCard);
        GameModel.Cast(attackCard);

        Assert.AreEqual(2, testAlly.attachedCards.Count);   //  more than one ally doesn't work with it
        // Both attachments stay on the ally, yet its attack returns to 0 once a second ally
        // exists, because the bonus and the immunity both lapse.
        Assert.AreEqual(0, testAlly.attack);

        attackCard.Damage(99);
        attackCard.Update(5.0f);

        Assert.AreEqual(2, testAlly.attachedCards.Count);
        // After the second ally dies and is updated, the lone-ally bonus is expected back.
        Assert.AreEqual(testAllyAttack + 4, testAlly.attack);
    }
}
