/*
 * Casts one Prophecies card that targets a graveyard card. It checks that the cast card stays in
 * play as an ally while the target moves from the graveyard into the hand.
 */
using UnityEngine;

using SharpUnit;

public class BraxnorianVeteranCard_Test : TestCase {

private QuasaRelCard testCard;

public BraxnorianVeteranCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (33, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestAbility ()
{
	QuasaRelCard targ = new QuasaRelCard (70, 0);
	
	GameModel.AddGraveyard (targ);
	GameModel.AddHand (testCard);
	GameModel.Cast (testCard);
	
	// The target is set first, and then OnCast runs the effect on it.
	testCard.SetTarget (targ);
	testCard.OnCast ();
	
	Assert.True  (GameModel.AlliesContains (testCard));
	Assert.False (GameModel.GraveyardContains (targ));
	Assert.True  (GameModel.HandContains (targ));
}

}
