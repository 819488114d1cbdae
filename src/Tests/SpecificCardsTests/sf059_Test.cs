/*
 * Tests Fates card 59 on the board: when card 83 is cast from side 0 at an enemy card 21 ally,
 * that ally must end at 1 health.
 */
using SharpUnit;

public class sf059_Test : TestCase
{
    QuasaRelCard testCard;

    public sf059_Test()
    {
        
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(59, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbilityWithFlamingArrow()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);
        QuasaRelCard arrow = new QuasaRelCard(83, 0);
        GameModel.Cast(arrow);
        arrow.SetTarget(enemy);
        arrow.OnCast();
        
        Assert.AreEqual(1, enemy.curHealth);
    }
}
