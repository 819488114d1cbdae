using UnityEngine;

using SharpUnit;

public class KairosDoombringerCard_Test : TestCase {

private QuasaRelCard testCard;

public KairosDoombringerCard_Test ()
		:base ()
{
	
}

public override void SetUp ()
{
	GameModel.model = new GameModel ();
	
	testCard = new QuasaRelCard (30, CardSet.Prophecies);
}

public override void TearDown ()
{
	
}

[Test]
public void TestUnique ()
{
	GameModel.SetCurSide (0);
	
	GameModel.AddHand (testCard);
	
	Assert.True (testCard.CanCast ());
	
	GameModel.AddAlly (testCard);
	
	QuasaRelCard copy = new QuasaRelCard (30, CardSet.Prophecies);
	
	GameModel.AddHand (copy);
	
	// Once one copy is in play a second copy can't be cast, although the first was castable from
	// hand.
	Assert.False (copy.CanCast ());
}

[Test]
public void TestAbility ()
{
	QuasaRelCard lich = new QuasaRelCard (1, 0);
	QuasaRelCard shadowMaster = new QuasaRelCard (9, 1);
	GameModel.SetHero (lich);
	GameModel.SetHero (shadowMaster);
	
	QuasaRelCard enemy = new QuasaRelCard (47, 1);
	
	GameModel.AddAlly (enemy);
	
	GameModel.SetCurSide(0);
	
	GameModel.AddAlly (testCard);
	
	// EndTurn passes play to side 1 so its ally can attack the lich.
	GameModel.EndTurn ();
	
	// Attack
	
	GameModel.Attack (enemy, lich);
	
	// Update time until destroyed
	
	enemy.Update (8);
	
	// Check for destroy
	
	Assert.True (GameModel.GraveyardContains (enemy));
	
	// Check turned off
	
	testCard.isFullyExhausted = true;
	
	// Store health
	
	int x = shadowMaster.curHealth;
	
	QuasaRelCard poke = new QuasaRelCard (185, 1);
	GameModel.AddHand (poke);
	poke.OnCast ();
	
	// Even fully exhausted, Kairos takes the hit. The attacker loses Kairos's attack and Kairos
	// loses poke's attack.
	GameModel.Attack (shadowMaster, lich);
	
	shadowMaster.Update (8);
	
	Assert.AreEqual (x - testCard.attack, shadowMaster.curHealth);  // player blocked so doesn't reduce damage
	
	// testcard health - poke attack (which is 1)
	Assert.AreEqual (testCard.maxHealth - poke.attack, testCard.curHealth);
}

[Test]
public void TestAbilityWhenCantAttack ()
{
	QuasaRelCard lich = new QuasaRelCard (1, 0);
	QuasaRelCard shadowMaster = new QuasaRelCard (9, 1);
	GameModel.SetHero (lich);
	GameModel.SetHero (shadowMaster);
	
	QuasaRelCard enemy = new QuasaRelCard (47, 1);
	
	GameModel.AddAlly (enemy);
	
	GameModel.SetCurSide(0);
	
	GameModel.AddAlly (testCard);
	
	GameModel.EndTurn ();
	
	// Turn off Kairos and disable him
	
	testCard.isFullyExhausted = true;
	
	// snap targets Kairos and brings its attack to 0. With no attack to deal, the attacker is
	// expected to survive untouched.
	QuasaRelCard snap = new QuasaRelCard (67, 1);
	
	GameModel.AddHand (snap);
	GameModel.Cast (snap);
	
	snap.SetTarget (testCard);
	snap.OnCast ();
	
	// Cripple him even further
	
	Assert.AreEqual (0, testCard.attack);
	
	// Attack
	
	GameModel.Attack (enemy, lich);
	
	// Update time until destroyed
	
	enemy.Update (8);
	
	// Check for survival
	
	Assert.AreEqual (enemy.maxHealth, enemy.curHealth);
	Assert.True (GameModel.AlliesContains (enemy));
}

[Test]
public void TestAbilityWhenDisabled ()
{
	QuasaRelCard lich = new QuasaRelCard (1, 0);
	QuasaRelCard shadowMaster = new QuasaRelCard (9, 1);
	GameModel.SetHero (lich);
	GameModel.SetHero (shadowMaster);
	
	QuasaRelCard enemy = new QuasaRelCard (47, 1);
	
	GameModel.AddAlly (enemy);
	
	GameModel.SetCurSide(0);
	
	GameModel.AddAlly (testCard);
	
	GameModel.EndTurn ();
	
	// Turn off Kairos and disable him
	
	testCard.Disable (3);
	
	// Kairos definitely still active - he's got health to give
	
	Assert.False (testCard.isEffectivelyExhausted ());
	
	// Attack
	
	GameModel.Attack (enemy, lich);
	
	// Update time until destroyed
	
	enemy.Update (8);
	
	// Check for survival
	
	Assert.AreEqual (enemy.maxHealth, enemy.curHealth);
	// Disable(3) leaves Kairos not effectively exhausted. Even so, the attacker is expected to
	// survive while Kairos is disabled.
	Assert.True (GameModel.AlliesContains (enemy));
}

[Test]
public void TestAbilityWithStealth ()
{
	QuasaRelCard lich = new QuasaRelCard (1, 0);
	QuasaRelCard shadowMaster = new QuasaRelCard (9, 1);
	GameModel.SetHero (lich);
	GameModel.SetHero (shadowMaster);
	
	QuasaRelCard enemy = new QuasaRelCard (29, 1);
	
	GameModel.AddAlly (enemy);
	
	GameModel.SetCurSide(0);
	
	GameModel.AddAlly (testCard);
	
	GameModel.EndTurn ();
	
	// Kairos definitely active
	
	Assert.False (testCard.isEffectivelyExhausted ());
	
	// Attack
	
	GameModel.Attack (enemy, lich);
	
	// Update time until destroyed
	
	enemy.Update (8);
	
	// Check for survival
	
	Assert.AreEqual (enemy.maxHealth, enemy.curHealth);
	// A stealth attacker survives even though Kairos is active.
	Assert.True (GameModel.AlliesContains (enemy));
}

[Test]
public void TestWithMoonstalker ()
{
	// Moonstalker should prevent Kairos steadfast
	
	QuasaRelCard lich = new QuasaRelCard (1, 0);
	QuasaRelCard shadowMaster = new QuasaRelCard (18, 1);
	GameModel.SetHero (lich);
	GameModel.SetHero (shadowMaster);
	
	QuasaRelCard enemy = new QuasaRelCard (21, 1);
	
	GameModel.AddAlly (enemy);
	
	GameModel.SetCurSide(0);
	
	GameModel.AddAlly (testCard);
	
	GameModel.EndTurn ();
	
	// Cast Moonstalker
	
	shadowMaster.shadowEnergy = 10;
	
	// With 10 shadow energy, casting the hero uses its power before the attack.
	GameModel.Cast (shadowMaster);
	
	// Kairos definitely active
	
	Assert.False (testCard.isEffectivelyExhausted ());
	
	// Attack
	
	GameModel.Attack (enemy, lich);
	
	// Update time until destroyed
	
	enemy.Update (8);
	
	// Check for survival
	
	Assert.AreEqual (enemy.maxHealth, enemy.curHealth);
	Assert.True (GameModel.AlliesContains (enemy));
}

[Test]
public void TestWithRampage ()
{
	QuasaRelCard lich = new QuasaRelCard (1, 0);
	QuasaRelCard shadowMaster = new QuasaRelCard (9, 1);
	GameModel.SetHero (lich);
	GameModel.SetHero (shadowMaster);
	
	// Damage Shadow Master
	
	lich.Damage (10);
	
	// Cast Rampage
	
	QuasaRelCard rampage = new QuasaRelCard (68, 0);
	
	GameModel.AddHand (rampage);
	GameModel.Cast (rampage);
	
	// Check added
	
	Assert.AreEqual (1, lich.attachedCards.Count);
	
	// Expected final lich health is maxHealth - 10 - enemy.attack + 2. For example, 30 max health
	// and attack 3 give 19.
	QuasaRelCard enemy = new QuasaRelCard (47, 1);
	
	GameModel.AddAlly (enemy);
	
	GameModel.SetCurSide(0);
	
	GameModel.AddAlly (testCard);
	
	// The enemy is still destroyed, and Kairos stays active afterwards.
	GameModel.EndTurn ();
	
	// Attack
	
	GameModel.Attack (enemy, lich);
	
	// Update time until destroyed
	
	enemy.Update (8);
	
	// Check for destroy
	
	Assert.True (GameModel.GraveyardContains (enemy));
	
	// Check turned off
	
	Assert.False (testCard.isEffectivelyExhausted ());
	
	// Check we still got 2 points of damage from Rampage
	
	Assert.AreEqual (lich.maxHealth - 10 - enemy.attack + 2, lich.curHealth);
}

}
