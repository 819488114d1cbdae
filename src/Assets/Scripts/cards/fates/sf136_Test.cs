/*
 * Runs each test on a fresh game model with Fates card 136 already added to the hand.
 */
using SharpUnit;

public class sf136_Test : TestCase {


	QuasaRelCard testCard;


	public sf136_Test() {
	}


	public override void SetUp () {

		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (136, CardSet.Fates, 0);
		GameModel.AddHand (testCard);

	}

	public override void TearDown () {
	}


	[Test]
	public void TestAbility () {

	
	
	
	
	
	
	
	}

}
