/*
 * Tests Fates card 128 being discarded by the other side. In one test an item on an attacking hero
 * discards it from the hand, and in the other a card attached to the hero discards it from the
 * deck at end of turn. In both cases the card must leave that pile and end up among the allies
 * with attack 3 and current health 2.
 */
using SharpUnit;

public class sf128_Test : TestCase {


	QuasaRelCard testCard;


	public sf128_Test() {
	}


	public override void SetUp () {

		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (128, CardSet.Fates, 0);

	}

	public override void TearDown () {
	}


	[Test]
	public void TestDiscardFromHand () {

		GameModel.AddHand (testCard);

		QuasaRelCard hero = new QuasaRelCard (1);
		GameModel.SetHero (hero);
		QuasaRelCard hero2 = new QuasaRelCard (10,1);
		GameModel.SetHero (hero2);
		QuasaRelCard curse = new QuasaRelCard (188,1);  //drifting discard
		GameModel.AddItem (curse);


		hero2.SetShadowEnergy (10);
		// Side 1 casts and attacks here, so the enemy hand checked below is the hand testCard was
		// added to.
		GameModel.SetCurSide (1);
		GameModel.Cast (hero2);
		GameModel.Attack (hero2, hero);
	    

		Assert.AreEqual (0, GameModel.EnemyHandCount ());

		Assert.True (GameModel.AlliesContains (testCard, null));

		Assert.AreEqual (3, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);

	}


	[Test]
	public void TestDiscardFromDeck () {

		GameModel.AddDeck (testCard);

		QuasaRelCard hero = new QuasaRelCard (1);
		GameModel.SetHero (hero);


		QuasaRelCard curse = new QuasaRelCard (99, CardSet.Prophecies);  //mind tap
		GameModel.AddHand (curse);

		GameModel.Cast (curse);


		Assert.AreEqual (1, hero.attachedCards.Count);

		hero.SetShadowEnergy (10);

		GameModel.EndTurn ();

		Assert.AreEqual (0, GameModel.EnemyDeckCount ());

		Assert.True (GameModel.AlliesContains (testCard, null));

		Assert.AreEqual (3, testCard.attack);
		Assert.AreEqual (2, testCard.curHealth);

	}



}
