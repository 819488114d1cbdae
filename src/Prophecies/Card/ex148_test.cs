using System;

/// <summary>
/// Checks that card 148 from Prophecies, cast and targeted at item 65 attached to side 0's hero,
/// removes that item from the hero's attached cards and itself ends in the graveyard.
/// </summary>
public class ex148_Test: SharpUnit.TestCase {
	private QuasaRelCard testCard;
	public ex148_Test() {
	}
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(148, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}
	
	[SharpUnit.Test]
	public void TestAbility() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard item = new QuasaRelCard(65, 0);
		GameModel.AddHand(item);
		GameModel.Cast(item);
		// The item is confirmed as attached first, so the later count of 0 proves it was removed.
		SharpUnit.Assert.AreEqual(1, hero.attachedCards.Count);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(item);
		testCard.OnCast();
		
		SharpUnit.Assert.AreEqual(0, hero.attachedCards.Count);
		SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
	}
}
