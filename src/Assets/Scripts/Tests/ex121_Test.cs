/*
 * Tests the Prophecies card numbered 121 by adding it to hand and casting it. No assertion is
 * made, so the test only checks that these calls complete.
 */
using SharpUnit;
public class ex121_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex121_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(121, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        
    }

}
