/*
 * Tests Fates card 137, which targets an ally of either side and sends it to a hand, with the
 * model rebuilt and a hero set for sides 0 and 1 before each test. The tests cover the target
 * list, the hand and health after a cast, an ally that stays on the board, a card taken from the
 * other side, full hands and an attached heirloom.
 */
using System.Collections.Generic;
using SharpUnit;

public class sf137_Test : TestCase {


	QuasaRelCard testCard;
	static int CARD_NUMBER = 137;


	public sf137_Test() {
	}


	public override void SetUp () {

		GameModel.model = new GameModel ();
		testCard = new QuasaRelCard (CARD_NUMBER, CardSet.Fates, 0);

		GameModel.SetHero(new QuasaRelCard (1, 0));
		GameModel.SetHero(new QuasaRelCard (1, 1));
	}

	public override void TearDown () {
	}


	[Test]
	public void TestSetup () {
	
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);



	}



	[Test]
	public void TestValidTarget () {
		QuasaRelCard c = new QuasaRelCard (21, 0);
		QuasaRelCard c2 = new QuasaRelCard (22, 1);

		GameModel.AddAlly (c);
		GameModel.AddAlly (c2);


		Assert.True (testCard.CanCast ());

		// The list holds allies of both sides in the order they were added, c from side 0 and then
		// c2 from side 1.
		List<QuasaRelCard> targets = testCard.GetTargets ();

		Assert.AreEqual (2, targets.Count);
		Assert.True (targets [0] == c);
		Assert.True (targets [1] == c2);
	}

	[Test]
	public void TestOnCard () {

		QuasaRelCard target = new QuasaRelCard (129,0);  //cliff drop

		QuasaRelCard c = new QuasaRelCard (21, 0);
		GameModel.AddAlly (c);

		// Card 129 is cast on c before card 137, so the health check at the end follows that
		// earlier effect.
		target.SetTarget (c);
		target.OnCast ();


		GameModel.AddDeck (new QuasaRelCard (22));
		GameModel.AddDeck (new QuasaRelCard (22));

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		testCard.SetTarget (c);
		testCard.OnCast ();


		GameModel.RefreshStatus ();

		// The expected 3 is c plus the two cards placed in the deck; testCard was cast and is not
		// counted.
		Assert.AreEqual (3, GameModel.HandCount ());
		Assert.True (GameModel.HandContains (c));
		Assert.AreEqual (4, c.curHealth);
	}


	[Test]
	public void TestOnSteadfast () {

		QuasaRelCard target = new QuasaRelCard (129,0);  

		QuasaRelCard c = new QuasaRelCard (7, CardSet.Prophecies);  //safety monolith
		GameModel.AddAlly (c);

		target.SetTarget (c);
		target.OnCast ();

		// Safety monolith is at 10 health after card 129. After card 137 it stays among the
		// allies, and the hand is still empty.
		Assert.True(c.curHealth == 10);

		testCard.SetTarget (c);
		testCard.OnCast ();

		Assert.True(GameModel.HandCount () == 0);
		Assert.True(GameModel.AlliesContains (c));
		Assert.True(c.curHealth == 10);
	}


	[Test]
	public void TestWithStolenCard() {
		
		GameModel.AddDeck (new QuasaRelCard (22));
		GameModel.AddDeck (new QuasaRelCard (22));

		GameModel.AddDeck (new QuasaRelCard (22,1));
		GameModel.AddDeck (new QuasaRelCard (22,1));

		QuasaRelCard c2 = new QuasaRelCard (21, 1);
		GameModel.AddDeck (c2);

		QuasaRelCard hero = new QuasaRelCard (1, 0);
		GameModel.SetHero(hero);
		QuasaRelCard hero2 = new QuasaRelCard (1, 1);
		GameModel.SetHero(hero2);

		QuasaRelCard c = new QuasaRelCard (182, 0); //vault thief
		GameModel.AddItem (c);

		// With the vault thief item in play, the hero's attack moves c2 from side 1's deck into
		// this hand, where it is then cast onto the board.
		GameModel.Attack (hero, hero2);

		Assert.AreEqual (1, GameModel.HandCount ());
		Assert.True (GameModel.HandContains (c2));
		GameModel.Cast (c2);


		QuasaRelCard target = new QuasaRelCard (137, CardSet.Fates, 0);  
		GameModel.AddHand (target);
		GameModel.Cast (target);

		target.SetTarget (c2);
		target.OnCast ();


		GameModel.Update (10); //since moving, can't use refresh status

		// c2 ends in the enemy hand, not in the hand of the side that cast card 137, and the enemy
		// hand reaches 4.
		Assert.AreEqual (0, GameModel.HandCount ());
		Assert.AreEqual (4, GameModel.EnemyHandCount ());
		Assert.True (GameModel.EnemyHandContains (c2));


	}


	[Test]
	public void TestFullHands() {

		GameModel.AddHand (new QuasaRelCard (21, 0));
		GameModel.AddHand (new QuasaRelCard (21, 0));
		GameModel.AddHand (new QuasaRelCard (21, 0));
		GameModel.AddHand (new QuasaRelCard (21, 0));
		GameModel.AddHand (new QuasaRelCard (21, 0));
		GameModel.AddHand (new QuasaRelCard (21, 0));


		GameModel.AddHand (testCard);


		QuasaRelCard c2 = new QuasaRelCard (21, 0);
		GameModel.AddAlly (c2);

		// This hand holds seven cards here, six fillers plus testCard, and the cast is still
		// allowed.
		Assert.True (testCard.CanCast ());

		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		GameModel.AddHand (new QuasaRelCard (21, 1));
		// Once side 1 holds seven cards and c2 counts as originally owned by side 1, CanCast turns
		// false, so the check depends on the hand of the ally's original owner.
		c2.originalOwner = 1;

		Assert.False (testCard.CanCast ());

	}

	[Test]
	public void TestWithTreasuredHeirloom() {
		GameModel.AddHand (new QuasaRelCard (21, 0));
		GameModel.AddHand (new QuasaRelCard (21, 0));

		GameModel.AddHand (testCard);


		GameModel.AddDeck (new QuasaRelCard (21, 0));
		GameModel.AddDeck (new QuasaRelCard (21, 0));
		GameModel.AddDeck (new QuasaRelCard (21, 0));
		GameModel.AddDeck (new QuasaRelCard (21, 0));

		QuasaRelCard c2 = new QuasaRelCard (21, 0);
		GameModel.AddAlly (c2);

		//add treasured heirloom
		QuasaRelCard c = new QuasaRelCard (109, CardSet.Prophecies);
		GameModel.AddHand (c);
		GameModel.Cast (c);
		c.SetTarget (c2);
		c.OnCast ();


		Assert.AreEqual (1, c2.attachedCards.Count);

		GameModel.Cast (testCard);
		testCard.SetTarget (c2);
		testCard.OnCast ();


		Assert.True (GameModel.HandContains (c2));
		// The expected 7 is the two cards left in hand, plus c2, plus all four deck cards, which
		// matches the deck ending at zero.
		Assert.AreEqual (7, GameModel.HandCount ());
		Assert.AreEqual (0, GameModel.DeckCount ());

	}


}
