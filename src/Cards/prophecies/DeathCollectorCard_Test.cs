/*
 * Checks that one Prophecies card, once in play, uses its ability on a graveyard card. It gains 1
 * attack and 1 health and removes that card from the graveyard.
 */
using UnityEngine;

using SharpUnit;

public class DeathCollectorCard_Test : TestCase {

private QuasaRelCard testCard;

public DeathCollectorCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (26, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestAbility ()
{
	GameModel.AddHand (testCard);
	GameModel.Cast (testCard);
	
	// Save ally stats
	int att = testCard.attack;
	int hea = testCard.curHealth;
	
	QuasaRelCard dead = new QuasaRelCard (21, 1);
	
	GameModel.AddGraveyard (dead);
	
	// Cast is called again on the card that is already in play, before its ability is used.
	GameModel.Cast (testCard);
	
	testCard.SetTarget (dead);
	testCard.OnUseAbility ();
	
	Assert.AreEqual (att + 1, testCard.attack);
	Assert.AreEqual (hea + 1, testCard.curHealth);
	Assert.False (GameModel.GraveyardContains (dead));
}

}
