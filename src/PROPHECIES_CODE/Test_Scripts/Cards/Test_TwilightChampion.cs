/*
 * Tests card 26 of the Fates set, which SetUp puts in hand on a freshly reset static GameModel.
 * TestAbility checks that its stats grow after card 1 of the Prophecies set is used against it and
 * then sent to the graveyard. It also checks that the same play on the other side leaves its stats
 * unchanged. TestWithSupernova checks that casting card 78 clears both allies from the board.
 */
using SharpUnit;
using GameDataEditor;

public class TwilightChampion_Test : TestCase {
	private QuasaRelCard testCard;
	public TwilightChampion_Test () {
	}
	
	override public void SetUp()
	{
		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (26, CardSet.Fates, 0);
		GameModel.AddHand (testCard);
	}
	
	override public void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		// After Cast the card starts at 5 health and 3 base attack.
		GameModel.Cast (testCard);
		Assert.AreEqual (5, testCard.curHealth);
		Assert.AreEqual (3, testCard.baseAttack);

		QuasaRelCard allyDestroyer = new QuasaRelCard (1, CardSet.Prophecies, 0);
		GameModel.AddHand (allyDestroyer);
		GameModel.Cast (allyDestroyer);
		allyDestroyer.SetTarget (testCard);
		// This ally's ability is aimed at the test card. After EndTurn and two Update(2) calls,
		// the ally is in the graveyard and the test card has risen by 2 in each stat: health 5 to
		// 7, base attack 3 to 5.
		allyDestroyer.OnUseAbility ();
		GameModel.EndTurn ();
		GameModel.Update (2);
		GameModel.Update (2);

		Assert.True (GameModel.GraveyardContains (allyDestroyer, null));
		Assert.AreEqual (7, testCard.curHealth);
		Assert.AreEqual (5, testCard.baseAttack);

		// The same card is played with the last constructor argument 1 against an ally created
		// with that argument. Its target ends at 5 health and 4 base attack, while the test card
		// stays at 7 and 5.
		QuasaRelCard enemyAllyDestroyer = new QuasaRelCard (1, CardSet.Prophecies, 1);
		QuasaRelCard enemyTarget = new QuasaRelCard (21, CardSet.Crystals, 1);
		GameModel.AddHand (enemyAllyDestroyer);
		GameModel.AddAlly (enemyTarget);
		GameModel.Cast (enemyAllyDestroyer);
		enemyAllyDestroyer.SetTarget (enemyTarget);
		enemyAllyDestroyer.OnUseAbility ();
		Assert.AreEqual (5, enemyTarget.curHealth);
		Assert.AreEqual (4, enemyTarget.baseAttack);

		Assert.AreEqual (7, testCard.curHealth);
		Assert.AreEqual (5, testCard.baseAttack);
	}

	[Test]
	public void TestWithSupernova()
	{
		GameModel.SetHero (new QuasaRelCard (1, 0));
		GameModel.SetHero (new QuasaRelCard (1, 1));
		QuasaRelCard allyDestroyer = new QuasaRelCard (1, CardSet.Prophecies, 0);
		GameModel.AddHand (allyDestroyer);
		GameModel.Cast (allyDestroyer);
		GameModel.Cast (testCard);
		// Both the allyDestroyer and the test card must be on the board, 2 allies, before card 78
		// is cast. After two Update(5) calls, none remain.
		Assert.AreEqual (2, GameModel.AlliesCount ());
		QuasaRelCard supernova = new QuasaRelCard (78, 0);
		GameModel.AddHand (supernova);
		GameModel.Cast (supernova);
		GameModel.Update (5);
		GameModel.Update (5);
		Assert.AreEqual (0, GameModel.AlliesCount ());
	}
}
