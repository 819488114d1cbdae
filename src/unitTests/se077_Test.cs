/*
 * Tests card 77. While it is in play, a freshly cast c1 is not exhausted. SetUp resets the static
 * GameModel before each test. The single long test changes the board one step at a time and checks
 * isEffectivelyExhausted after each step. Every assertion depends on the steps above it, so
 * reordering them changes what is being checked.
 */
using SharpUnit;
using UnityEngine;

public class se077_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 77;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestUseAbility()
	{
		QuasaRelCard c1 = new QuasaRelCard(21, 0);
		GameModel.AddHand(c1);
		QuasaRelCard c2 = new QuasaRelCard(21, 0);
		GameModel.AddHand(c2);
		QuasaRelCard c3 = new QuasaRelCard(77, 0);
		GameModel.AddHand(c3);
		GameModel.AddHand(testCard);
		GameModel.availableMana = 20;
		Assert.True(testCard.CanCast());
		GameModel.Cast(testCard);
		GameModel.Cast(c1);
		
		Assert.False(c1.isEffectivelyExhausted());
		// A second copy of card 77 can't be cast while the first is in play.
		Assert.False(c3.CanCast());
		
		// test interaction with silence
		QuasaRelCard cSilence = new QuasaRelCard(138, 0);
		GameModel.AddHand(cSilence);
		GameModel.Cast(cSilence);
		cSilence.SetTarget(testCard);
		cSilence.OnCast();
		// The silence card sends the test card back to hand, and c1 becomes exhausted.
		Assert.True(GameModel.HandContains(testCard));
		Assert.True(c1.isEffectivelyExhausted());
		GameModel.Cast(testCard);
		testCard.OnCast();
		// Casting the test card again leaves c1 as it was; only recasting c1 from hand, below,
		// clears it.
		Assert.True(c1.isEffectivelyExhausted());
		GameModel.AddHand(c1);
		GameModel.Cast(c1);
		Assert.False(c1.isEffectivelyExhausted());
		
		// test interaction with thunder beast
		QuasaRelCard tBeast = new QuasaRelCard(5, CardSet.Prophecies, 1);
		GameModel.AddAlly(tBeast);
		// Putting tBeast into play exhausts c1 even with the test card in play. Targeting tBeast
		// with tStorm lifts that, and moving either one back to hand reverses the previous result.
		Assert.True(c1.isEffectivelyExhausted());
		QuasaRelCard tStorm = new QuasaRelCard(6, CardSet.Prophecies);
		GameModel.Cast(tStorm);
		tStorm.SetTarget(tBeast);
		tStorm.OnCast();
		Assert.False(c1.isEffectivelyExhausted());
		GameModel.AddHand(tStorm);
		Assert.True(c1.isEffectivelyExhausted());
		GameModel.AddHand(tBeast);
		Assert.False(c1.isEffectivelyExhausted());
		
		// test interaction with dispel
		QuasaRelCard dispel = new QuasaRelCard(122, CardSet.Prophecies);
		GameModel.AddHand(dispel);
		dispel.SetTarget(testCard);
		dispel.OnCast();
		// Dispelling the test card leaves c1 exhausted, as silencing did.
		Assert.True(c1.isEffectivelyExhausted());
		
		GameModel.AddAlly(tBeast);
		Assert.True(c1.isEffectivelyExhausted());
		GameModel.Cast(c3);
		c3.OnCast();
		Assert.True(c1.isEffectivelyExhausted());
		GameModel.Cast(c2);
		Assert.True(c2.isEffectivelyExhausted());
		GameModel.AddHand(tBeast);
		Assert.False(c2.isEffectivelyExhausted());
		Assert.True(c1.isEffectivelyExhausted());
		GameModel.AddHand(c1);
		GameModel.AddHand(c2);
		
		// One item is in play. After two of c3's turn starts it stays, and a freshly cast c1 is
		// not exhausted. The third removes it, and a freshly cast c2 is then exhausted.
		Assert.AreEqual(1, GameModel.ItemsCount());
		c3.OnTurnStart();
		c3.OnTurnStart();
		GameModel.Cast(c1);
		Assert.False(c1.isEffectivelyExhausted());
		c3.OnTurnStart();
		Assert.AreEqual(0, GameModel.ItemsCount());
		GameModel.Cast(c2);
		Assert.True(c2.isEffectivelyExhausted());
	}
	
}
