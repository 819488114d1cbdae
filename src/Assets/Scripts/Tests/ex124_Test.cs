/*
 * Tests the Prophecies card numbered 124. A player hero numbered 5, with 10 shadow energy and one
 * ally, can use its ability before the card is cast and is expected not to afterward.
 */
using SharpUnit;
public class ex124_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex124_Test()
    { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(124, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        GameModel.AddHand(testCard);

        QuasaRelCard heroCard = new QuasaRelCard(5, 0);
        GameModel.SetHero(heroCard);
        heroCard.shadowEnergy = 10;

        GameModel.AddAlly(new QuasaRelCard(21, 0));

        Assert.True(heroCard.CanUseAbility());
        GameModel.Cast(testCard);

        Assert.False(heroCard.CanUseAbility());
    }


}
