/*
 * Tests the ability of Fates card 134 held as an item. The ability cannot be used until ally c2
 * deals 3 damage to the side 1 hero, and then it can. After two turn ends, with card 178 in play
 * as a side 1 item, the ability is off again. A second attack by c2 leaves the hero's health
 * unchanged and the ability still off.
 */
using SharpUnit;

public class sf134_Test : TestCase {


	QuasaRelCard testCard;


	public sf134_Test() {
	}


	public override void SetUp () {

		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (134, CardSet.Fates, 0);
	}

	public override void TearDown () {
	}


	[Test]
	public void TestAbility () {

		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero (hero);
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero (hero2);


		GameModel.AddDeck (new QuasaRelCard (21));
		GameModel.AddDeck (new QuasaRelCard (21));
		GameModel.AddDeck (new QuasaRelCard (21,1));
		GameModel.AddDeck (new QuasaRelCard (21,1));

		GameModel.AddItem (testCard); 

		Assert.False (testCard.CanUseAbility ());


		QuasaRelCard c2 = new QuasaRelCard (95, CardSet.Fates, 0);  //sudden manifestation
		GameModel.AddAlly (c2);


		GameModel.Attack (c2, hero2);

		Assert.AreEqual (hero2.maxHealth - 3, hero2.curHealth);

		Assert.True (testCard.CanUseAbility ());

		GameModel.EndTurn ();


		QuasaRelCard c3 = new QuasaRelCard (178, CardSet.Fates, 1);
		GameModel.AddItem (c3);

		GameModel.EndTurn ();
		Assert.False (testCard.CanUseAbility ());

		GameModel.Attack (c2, hero2);
		Assert.AreEqual (hero2.maxHealth - 3, hero2.curHealth);

		Assert.False (testCard.CanUseAbility ());


	}






}
