/*
 * Checks that one Prophecies card in play loses no health when attacked by an enemy ally, but
 * still loses 1 health from a direct Damage(1) call.
 */
using UnityEngine;

using SharpUnit;

public class ValnotecSavageCard_Test : TestCase {

private QuasaRelCard testCard;

public ValnotecSavageCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (27, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestDamageReduction ()
{
	GameModel.AddAlly (testCard);
	
	QuasaRelCard attacker = new QuasaRelCard (21, 1);
	
	GameModel.AddAlly (attacker);
	
	// EndTurn moves play to the attacker's side before the attack.
	GameModel.EndTurn ();
	GameModel.Attack (attacker, testCard);
	Assert.AreEqual (testCard.maxHealth, testCard.curHealth);
	
	testCard.Damage (1);
	Assert.AreEqual (testCard.maxHealth - 1, testCard.curHealth);
}

}
