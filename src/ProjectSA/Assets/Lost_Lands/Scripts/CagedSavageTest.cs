/// <summary>
/// Each test runs on a fresh GameModel assigned to the static GameModel.model, with testCard built
/// from CardSet.Lands.
/// </summary>
public class CagedSavage_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    public override void SetUp() {
        GameModel.model = new GameModel();
		
        testCard = new QuasaRelCard(18, CardSet.Lands, 0);
    }

    public override void TearDown() {
    }

    [SharpUnit.Test]
    public void TestAbility() {
		
    }

}
