/*
 * Tests one Prophecies card's reaction to heroes being cast. When the side-0 hero is cast with 10
 * shadow energy, the card gains 1 attack and 1 health. When another hero's ability targets the
 * card at 0 health, it ends in the graveyard after an update.
 */
using UnityEngine;

using SharpUnit;

public class IoVoidLeviathanCard_Test : TestCase {

private QuasaRelCard testCard;

public IoVoidLeviathanCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (29, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestAbility ()
{
	GameModel.AddAlly (testCard);
	
	int att = testCard.attack;
	int hea = testCard.curHealth;
	
	// Check with Lich powers
	QuasaRelCard lich = new QuasaRelCard (17, 0);
	
	GameModel.SetHero (lich);
	lich.shadowEnergy = 10;
	
	GameModel.Cast (lich);
	
	// Check power gain
	Assert.AreEqual (att + 1, testCard.attack);
	Assert.AreEqual (hea + 1, testCard.curHealth);
}

[Test]
public void TestWithEladwen ()
{
	GameModel.AddAlly (testCard);
	// Health is set to 0 directly rather than through Damage. This leaves the hero ability and
	// Update to decide where the card ends up.
	testCard.curHealth = 0;
	
	QuasaRelCard lich = new QuasaRelCard (06, 0);
	
	GameModel.SetHero (lich);
	lich.shadowEnergy = 10;
	GameModel.Cast (lich);
	
	lich.SetTarget (testCard);
	lich.OnUseAbility ();
	
	testCard.Update (5.0f);
	
	Assert.True (GameModel.GraveyardContains (testCard));
}

}
