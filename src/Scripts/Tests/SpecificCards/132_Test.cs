/*
 * Exercises Retreat! covering targeting, a return to hand, Steadfast, a stolen card, full hands
 * and an attached card. Each test starts from a fresh GameModel.
 */
using System;
using SharpUnit;

public class Retreat_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 132;

	public Retreat_Test () {}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, this.testCard.cardNumber);
	}

	[Test]
	public void TestValidTarget() {
		var ally0 = new QuasaRelCard (21);
		var ally1 = new QuasaRelCard (22, 1);
		GameModel.AddAlly (ally0);
		GameModel.AddAlly (ally1);
		Assert.True (testCard.CanCast ());

		var targets = testCard.GetTargets ();
		
		Assert.AreEqual (2, targets.Count);
		Assert.True (targets[0] == ally0);
		// Own allies come first because GetTargets scans them before enemy allies.
		Assert.True (targets[1] == ally1);
	}

	[Test]
	public void TestOnCard() {
		var aChar04 = new QuasaRelCard(129);
		var target = new QuasaRelCard(21);
		GameModel.AddAlly (target);

		aChar04.SetTarget (target);
		// Card 129 is cast first so the target carries extra health. After the return to hand,
		// health is 4/4, which shows that ResetCard cleared that bonus.
		aChar04.OnCast ();

		testCard.SetTarget (target);
		testCard.OnCast ();

		Assert.True (GameModel.HandCount () == 1);
		Assert.True (GameModel.GetHand(0) == target);
		Assert.True (target.curHealth == 4);
		Assert.True (target.maxHealth == 4);
	}

	[Test]
	public void TestOnSteadfast() {
		var aChar04 = new QuasaRelCard(129);
		var target = new QuasaRelCard(7, CardSet.Prophecies, 0);
		GameModel.AddAlly (target);

		aChar04.SetTarget (target);
		aChar04.OnCast ();
		
		// With card 129 the target reaches 10 health. The test expects card 7 of Prophecies to
		// resist Retreat, leaving it in play with that health unchanged.
		Assert.True (target.curHealth == 10);

		testCard.SetTarget (target);
		testCard.OnCast ();
		
		Assert.True (GameModel.HandCount () == 0);
		Assert.True (GameModel.AlliesContains (target));
		Assert.True (target.curHealth == 10);	
	}
	
	[Test]
	public void TestWithStolenCard() {
		// The ally belongs to side 1 but sits in side 0's deck. The attack with item 182 in play
		// brings it into side 0's hand.
		var ally0 = new QuasaRelCard(21, 1);
		GameModel.AddDeck (ally0);
		var hero0 = new QuasaRelCard(1, 0);
		GameModel.SetHero (hero0);
		var hero1 = new QuasaRelCard(1, 1);
		GameModel.SetHero (hero1);

		var aConspiritor = new QuasaRelCard(182);
		GameModel.AddItem (aConspiritor);

		GameModel.Attack (hero0, hero1);

		Assert.AreEqual (1, GameModel.HandCount ());
		Assert.True (GameModel.HandContains (ally0));

		GameModel.Cast (ally0);

		var aCharm = new QuasaRelCard (132);
		GameModel.AddHand (aCharm);
		GameModel.Cast (aCharm);

		aCharm.SetTarget (ally0);
		aCharm.OnCast ();
		
		// Although side 0 played it, the ally goes to the enemy hand because its originalOwner is
		// 1. The own hand is empty because both cards were cast from it.
		Assert.AreEqual (0, GameModel.HandCount ());
		Assert.AreEqual (1, GameModel.EnemyHandCount ());

		Assert.True (GameModel.EnemyHandContains (ally0));
	}
	
	[Test]
	public void TestFullHands() {
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));

		// Six fillers plus Retreat make seven cards. CanCast still passes through the caster's
		// one-card allowance.
		GameModel.AddHand (testCard);

		var friendly = new QuasaRelCard (21);
		GameModel.AddAlly (friendly);

		Assert.True (testCard.CanCast());
		
		GameModel.AddHand (new QuasaRelCard(21, 1));
		GameModel.AddHand (new QuasaRelCard(21, 1));
		GameModel.AddHand (new QuasaRelCard(21, 1));
		GameModel.AddHand (new QuasaRelCard(21, 1));
		GameModel.AddHand (new QuasaRelCard(21, 1));
		GameModel.AddHand (new QuasaRelCard(21, 1));
		GameModel.AddHand (new QuasaRelCard(21, 1));

		// Once the ally's original owner becomes side 1, the strict check without the allowance
		// applies. The assertion below shows that the seven side-1 cards leave that hand at or
		// above its limit.
		friendly.originalOwner = 1;

		Assert.False (testCard.CanCast ());
	}
	
	[Test]
	public void TestWithTreasuredHeirloom() {
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));
		GameModel.AddHand (new QuasaRelCard(21));
		
		GameModel.AddHand (testCard);

		GameModel.AddDeck (new QuasaRelCard(21));
		GameModel.AddDeck (new QuasaRelCard(21));
		GameModel.AddDeck (new QuasaRelCard(21));
		
		var friendly = new QuasaRelCard (21);
		GameModel.AddAlly (friendly);
		
		var castFriendly = new QuasaRelCard (109, CardSet.Prophecies, 0);
		GameModel.AddHand (castFriendly);
		GameModel.Cast (castFriendly);

		castFriendly.SetTarget (friendly);
		castFriendly.OnCast ();

		Assert.AreEqual (1, friendly.attachedCards.Count);

		GameModel.Cast (testCard);
		testCard.SetTarget (friendly);
		testCard.OnCast ();
		
		Assert.True (GameModel.HandContains (friendly));
		Assert.AreEqual (7, GameModel.HandCount ());
		// The deck falls from 3 to 2, so returning the ally that carries card 109 draws one card.
		// That drawn card is counted in the hand total of 7.
		Assert.AreEqual (2, GameModel.DeckCount ());
	}
}
