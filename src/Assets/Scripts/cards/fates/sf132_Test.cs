/*
 * Runs each test on a fresh game model with Fates card 132 already added to the hand.
 */
using SharpUnit;

public class sf132_Test : TestCase {


	QuasaRelCard testCard;


	public sf132_Test() {
	}


	public override void SetUp () {

		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (132, CardSet.Fates, 0);
		GameModel.AddHand (testCard);
	}

	public override void TearDown () {
	}


	[Test]
	public void TestAbility () {

	}
}
