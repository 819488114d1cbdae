/*
 * Tests the Prophecies card numbered 123 cast on a player ally. TestAbility expects the target to
 * gain 1 health and steadfast. A card numbered 132 in hand should see one target before and after
 * the cast, and is then cast on the same ally. Once the tested card takes 99 damage, the bonus and
 * steadfast should be gone. TestOtherAllyIsKilled expects killing a second ally to leave the first
 * ally's bonus, steadfast and attachment in place.
 */
using SharpUnit;
public class ex123_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex123_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(123, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {

        GameModel.AddHand(testCard);

        QuasaRelCard target = new QuasaRelCard(21, 0);
        GameModel.AddAlly(target);
        // Read before casting, so the +1 is measured against unmodified health.
        int startHealth = target.curHealth;

        QuasaRelCard secondAssumed = new QuasaRelCard(132, 0);
        GameModel.AddHand(secondAssumed);
        var newTargets = secondAssumed.GetTargets();

        Assert.AreEqual(1, newTargets.Count);

        GameModel.Cast(testCard);
        testCard.SetTarget(target);
        testCard.OnCast();

        // UpdateHealth runs so that curHealth includes the bonus before the comparison.
        target.UpdateHealth();

        target.Update(2f);

        Assert.AreEqual(startHealth + 1, target.curHealth);
        Assert.True(GameModel.CheckHasSteadfast(target));

        newTargets = secondAssumed.GetTargets();

        Assert.AreEqual(1, newTargets.Count);

        GameModel.Cast(secondAssumed);
        secondAssumed.SetTarget(target);
        secondAssumed.OnCast();

        // The ally must stay among the allies and not end up in hand.
        Assert.True(GameModel.AlliesContains(target));
        Assert.False(GameModel.HandContains(target));


        // Damaging the tested card for 99 is expected to remove it, along with the health bonus
        // and steadfast.
        testCard.Damage(99);

        target.Update(2f);

        Assert.AreEqual(startHealth, target.curHealth);
        Assert.False(GameModel.CheckHasSteadfast(target));
    }

    [Test]
    public void TestOtherAllyIsKilled()
    {
        GameModel.AddHand(testCard);

        QuasaRelCard target = new QuasaRelCard(21, 0);
        GameModel.AddAlly(target);
        int startHealth = target.curHealth;

        GameModel.Cast(testCard);
        testCard.SetTarget(target);
        testCard.OnCast();

        target.UpdateHealth();

        Assert.True(target.attachedCards.Contains(testCard));
        Assert.AreEqual(startHealth + 1, target.curHealth);
        Assert.True(GameModel.CheckHasSteadfast(target));

        QuasaRelCard secondTarget = new QuasaRelCard(21, 0);
        GameModel.AddAlly(secondTarget);


        secondTarget.Damage(99);
        secondTarget.Update(2f);

        target.UpdateHealth();

        Assert.AreEqual(startHealth + 1, target.curHealth);
        Assert.True(GameModel.CheckHasSteadfast(target));
        Assert.True(target.attachedCards.Contains(testCard));





    }

}
