using UnityEngine;

using SharpUnit;

public class AlertAndAbleCard_Test : TestCase {

private QuasaRelCard testCard;

public AlertAndAbleCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	// GameModel holds the game in static state, so each test starts from a new model.
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (31, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestAbilityWhenHas1Ally ()
{
	GameModel.SetCurSide(0);
	
	GameModel.AddHand(testCard);
	
	QuasaRelCard ally = new QuasaRelCard (26, 0);
	
	GameModel.AddAlly (ally);
	
	// Check whether checks are working
	
	int ini = ally.attack;
	
	Assert.AreEqual(ini, ally.attack);
	Assert.AreEqual(false, GameModel.CheckIsDefender (ally));
	
	// Cast Alert and Able
	
	GameModel.Cast(testCard);
	
	testCard.SetTarget(ally);
	testCard.OnCast();
	
	// Check power gain
	
	Assert.AreEqual(ini + 2, ally.attack);
	Assert.AreEqual(true, GameModel.CheckIsDefender (ally));
	
	// Cast ally
	
	QuasaRelCard ally2 = new QuasaRelCard (21, 0);
	GameModel.AddHand (ally2);
	
	GameModel.Cast (ally2);
	
	// Check for continued stats - no chain reaction
	
	Assert.AreEqual (2, GameModel.AlliesCount ());
	
	// With a second ally in play the bonus drops from +2 to +1. Casting the new ally does not
	// re-trigger the card.
	Assert.AreEqual(ini + 1, ally.attack);
	Assert.AreEqual (true, GameModel.CheckIsDefender (ally));
	
	// Next turn
	
	GameModel.EndTurn();
	
	// EndTurn passes play to side 1. The bonus and defender status carry over into this turn.
	Assert.AreEqual (1, GameModel.CurSide ());
	
	Assert.AreEqual (ini + 1, ally.attack);
	Assert.AreEqual (true, GameModel.CheckIsDefender (ally));
	
	// Cripple ally 2
	ally2.Damage (4);
	// Update advances time so the damage takes effect. Once ally2 stops counting, the bonus is
	// back at +2.
	ally2.Update (5);
	
	// Check whether stats reversed
	
	Assert.AreEqual (ini + 2, ally.attack);
	Assert.AreEqual (true, GameModel.CheckIsDefender (ally));
	
	// Next turn
	
	GameModel.EndTurn ();
	
	// Check we're back to square 1
	
	Assert.AreEqual(ini, ally.attack);
	// The second EndTurn after casting clears both the bonus and defender status.
	Assert.AreEqual(false, GameModel.CheckIsDefender (ally));
}

}
