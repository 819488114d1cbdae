/*
 * Tests Fates card 133 in play as an item. Ally c3, at 3 health and 1 attack, attacks c1, which
 * has 3 attack. c1 loses 1 health while c3 drops to 0. After the model updates, the item is in the
 * graveyard, one ally remains and c3 is exhausted.
 */
using SharpUnit;

public class sf133_Test : TestCase {


	QuasaRelCard testCard;


	public sf133_Test() {
	}


	public override void SetUp () {

		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (133, CardSet.Fates, 0);
		GameModel.AddHand (testCard);
	}

	public override void TearDown () {
	}


	[Test]
	public void TestAbility () {

		GameModel.AddItem (testCard);


		QuasaRelCard c3 = new QuasaRelCard (14, CardSet.Fates, 0);
		QuasaRelCard c1 = new QuasaRelCard (21, CardSet.Crystals, 1);
		GameModel.AddAlly (c3);
		GameModel.AddAlly (c1);


		c3.MakeReadied ();
		Assert.AreEqual (3, c3.curHealth);
		Assert.AreEqual (1, c3.attack);

		Assert.AreEqual (3, c1.attack);
		GameModel.Attack (c3, c1);
		Assert.AreEqual (c1.maxHealth - 1, c1.curHealth);  
		Assert.AreEqual (0, c3.curHealth);


		GameModel.Update (10);

		Assert.True (GameModel.GraveyardContains (testCard));
		Assert.AreEqual (1, GameModel.AlliesCount());
		Assert.True (c3.isEffectivelyExhausted ());

	}






}
