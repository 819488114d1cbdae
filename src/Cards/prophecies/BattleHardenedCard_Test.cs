/*
 * Casts one Prophecies card from hand and checks its effect on an ally added afterwards, then
 * checks that the card leaves play once two turns have ended.
 */
using UnityEngine;

using SharpUnit;

public class BattleHardenedCard_Test : TestCase {

private QuasaRelCard testCard;

public BattleHardenedCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (32, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestAbility ()
{
	GameModel.AddHand (testCard);
	GameModel.Cast (testCard);
	
	QuasaRelCard ally = new QuasaRelCard (21, 0);
	
	GameModel.AddAlly (ally);
	
	ally.Damage (2);
	
	// The ally took 2 damage but is expected to end at maxHealth - 1, so only 1 point of it lands.
	Assert.AreEqual (ally.maxHealth - 1, ally.curHealth);
	Assert.True (GameModel.CheckIsDefender (ally));
	
	GameModel.EndTurn();
	GameModel.EndTurn();
	
	Assert.True (GameModel.GraveyardContains (testCard));
}

}
