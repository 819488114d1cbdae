/*
 * Verifies that Rejuvenating Ritual clears both poison and fire from its own hero.
 */
using SharpUnit;

public class RejuvenatingRitualCard_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public RejuvenatingRitualCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(101, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestRemoveNegativeEffects()
    {
        QuasaRelCard testHero = new QuasaRelCard(1, 0);
        GameModel.SetHero(testHero);

        testHero.isPoisoned = true;
        testHero.isOnFire = true;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // The target is set and OnCast is called directly after Cast, so targets[0] has a value
        // before the effect runs.
        testCard.SetTarget(testHero);
        testCard.OnCast();

        GameModel.Update(10.0f);

        Assert.False(testHero.isPoisoned);
        Assert.False(testHero.isOnFire);

    }
}
