/*
 * Tests card 46 of the Prophecies set, which is summoned as an ally. The first test casts it from
 * hand and checks both heroes' shadowEnergy, the enemy hero's health and the card's stats. The
 * second test kills it, brings it back with hero 16's ability and checks the stats it returns
 * with.
 */
using UnityEngine;

public class ex046_Test : SharpUnit.TestCase
{
	QuasaRelCard testCard;
	
	public ex046_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(46, CardSet.Prophecies);
	}
	
	public override void TearDown()
	{
	}
	
	[SharpUnit.Test]
	public void TestOnSummoned()
	{
		// Mine.
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		int hero1ShadowEnergy = hero1.shadowEnergy;

		
		// Enemy.
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		int hero2ShadowEnergy = hero2.shadowEnergy;
		int hero2CurHealth = hero2.curHealth;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		SharpUnit.Assert.AreEqual(hero1ShadowEnergy+1, hero1.shadowEnergy);
		SharpUnit.Assert.AreEqual(hero2ShadowEnergy+1, hero2.shadowEnergy);
		SharpUnit.Assert.AreEqual(hero2CurHealth-1, hero2.curHealth);

		SharpUnit.Assert.AreEqual(3, testCard.attack);
		SharpUnit.Assert.AreEqual(3, testCard.maxHealth);
	}

	[SharpUnit.Test]
	public void TestReturnedFromGraveyard()
	{
		// Resurrect.
		QuasaRelCard hero1 = new QuasaRelCard(16, 0);
		GameModel.SetHero(hero1);
		hero1.shadowEnergy = 10;
		
		// Enemy.
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Damage of 99 followed by Update(2.0f) must put the card in the graveyard before the
		// return is tried.
		testCard.Damage(99);
		
		testCard.Update(2.0f);
		
		SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
		GameModel.Cast(hero1);
		hero1.SetTarget(testCard);
		hero1.OnUseAbility();
		
		SharpUnit.Assert.True(GameModel.AlliesContains(testCard));
		
		// Returned from the graveyard, the card is expected to have 5 attack and 4 max health,
		// compared with 3 and 3 when cast from hand.
		SharpUnit.Assert.AreEqual(5, testCard.attack);
		SharpUnit.Assert.AreEqual(4, testCard.maxHealth);
	}
}
