/*
 * Puts one ally on each side and casts one Prophecies card. It checks that both allies lose 2
 * health, that fire damage leaves the card at full health, and that freezing the card sends it to
 * the graveyard.
 */
using UnityEngine;

using SharpUnit;

public class FurrionTerrorCard_Test : TestCase {

private QuasaRelCard testCard;

public FurrionTerrorCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (28, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestAbility ()
{
	// One ally per side
	QuasaRelCard enemy = new QuasaRelCard (21, 0);
	
	GameModel.AddAlly (enemy);
	
	QuasaRelCard ally = new QuasaRelCard (21, 1);
	
	GameModel.AddAlly (ally);
	
	// Cast card
	GameModel.AddHand (testCard);
	GameModel.Cast (testCard);
	
	// Check damage
	Assert.AreEqual (enemy.maxHealth - 2, enemy.curHealth);
	Assert.AreEqual (ally.maxHealth - 2, ally.curHealth);
	
	// Fire damage is absorbed
	testCard.Damage (1, 0, null, false, false, AttackTypeEnum.Fire);
	Assert.AreEqual (testCard.maxHealth, testCard.curHealth);
	
	// Freeze the card
	testCard.Freeze (1);
	// Update advances the card by 2.0 so the freeze can take effect before the graveyard is
	// checked.
	testCard.Update (2.0f);
	
	Assert.True (GameModel.GraveyardContains (testCard));
}

}
