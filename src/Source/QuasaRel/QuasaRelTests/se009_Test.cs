/*
 * Tests card 9's ability on a just-cast ally: it grants ambush and stealth and removes summoning
 * exhaustion. One test checks that the grants are gone after two EndTurn calls. The other returns
 * the ally to hand with card 132 and casts it again, leaving it without the grants and exhausted
 * once more.
 */
using UnityEngine;
using SharpUnit;

using SharpUnit;

public class se009_Test : TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 9;

	public se009_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(9, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() {
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void AbilityGained()
	{
		GameModel.SetHero(new QuasaRelCard(1, 1));
		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddHand(ally);
		GameModel.Cast(ally);
		Assert.AreEqual(true, ally.isEffectivelyExhausted());
		// Confirms the ally starts in its just-summoned, exhausted state, which is what the
		// ability lifts.
		Assert.AreEqual(true, ally.justSummoned && !ally.summonedAlready);
		testCard.shadowEnergy = 4;
		Assert.AreEqual(true, testCard.CanUseAbility());
		testCard.SetTarget(ally);
		testCard.OnUseAbility();
		Assert.True(GameModel.CheckHasAmbush(ally));
		Assert.True(GameModel.CheckHasStealth(ally));
		Assert.False(ally.isEffectivelyExhausted());
		// Two EndTurn calls bring play back to the same side, and by then both grants have ended.
		GameModel.EndTurn();
		GameModel.EndTurn();
		Assert.False(GameModel.CheckHasAmbush(ally));
		Assert.False(GameModel.CheckHasStealth(ally));
	}
	
	[Test]
	public void AbilityLostWhenRetreated()
	{
		GameModel.SetHero(new QuasaRelCard(1, 1));
		QuasaRelCard ally = new QuasaRelCard(21, 0);
		GameModel.AddHand(ally);
		GameModel.Cast(ally);
		Assert.AreEqual(true, ally.isEffectivelyExhausted());
		Assert.AreEqual(true, ally.justSummoned && !ally.summonedAlready);
		testCard.shadowEnergy = 4;
		Assert.AreEqual(true, testCard.CanUseAbility());
		testCard.SetTarget(ally);
		testCard.OnUseAbility();
		Assert.True(GameModel.CheckHasAmbush(ally));
		Assert.True(GameModel.CheckHasStealth(ally));
		Assert.False(ally.isEffectivelyExhausted());
		QuasaRelCard retreat = new QuasaRelCard(132, 0);
		GameModel.AddHand(retreat);
		// The retreat card is cast, then targeted and resolved with OnCast, which moves the ally
		// back to the hand.
		GameModel.Cast(retreat);
		retreat.SetTarget(ally);
		retreat.OnCast();
		Assert.True(GameModel.HandContains(ally));
		// Casting the ally again counts as a new summon, so the earlier grants do not come back
		// with it.
		GameModel.Cast(ally);
		Assert.False(GameModel.CheckHasAmbush(ally));
		Assert.False(GameModel.CheckHasStealth(ally));
		Assert.True(ally.isEffectivelyExhausted());
	}
}
