/*
 * Test fixture for the Antimatter card that only resets GameModel.model before each test and
 * defines no tests.
 */
using SharpUnit;

public class AntimatterCard_Test : SharpUnit.TestCase
{
    public AntimatterCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
    }

    public override void TearDown()
    {
    }
}
