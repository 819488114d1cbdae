/*
 * Tests card 53 of the Prophecies set, which SetUp casts after giving side 0 three resources, so
 * each test starts with a ResourcesCount of 3. Each test puts an ally into play, destroys it, lets
 * GameModel.Update run, and checks whether the count rose to 4. The tests vary the ally's side and
 * castCost, whether it was disabled first, and whether it died through the card held in lamb
 * instead of 99 damage.
 */
using UnityEngine;
using SharpUnit;

public class ex053_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		// Replacing the static model first keeps resources from earlier tests out of the starting
		// count of 3.
		GameModel.model = new GameModel();

        // Setup heroes
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(3, 1);
        GameModel.SetHero(enemyHero);

        // Resources
        QuasaRelCard resourceCard = new QuasaRelCard(21, 0);
        GameModel.AddResource(resourceCard);
        QuasaRelCard resourceCard2 = new QuasaRelCard(21, 0);
        GameModel.AddResource(resourceCard2);
        QuasaRelCard resourceCard3 = new QuasaRelCard(21, 0);
        GameModel.AddResource(resourceCard3);

        // Setup ability
        testCard = new QuasaRelCard(53, CardSet.Prophecies);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
	}
    
	public override void TearDown() {}
	
	[Test]
	public void TestWithHighCost()
	{
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        ally.castCost = 4;
        GameModel.AddAlly(ally);
        ally.Disable(2);
        ally.Damage(99);
        GameModel.Update(10f);
        Assert.AreEqual(4, GameModel.ResourcesCount());
    }
    
	[Test]
	public void TestWithLowCost()
	{
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        ally.castCost = 3;
        GameModel.AddAlly(ally);
        ally.Disable(2);
        ally.Damage(99);
        GameModel.Update(10f);
        Assert.AreEqual(4, GameModel.ResourcesCount());
    }
    
	[Test]
	public void TestNotDisabled()
	{
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        ally.castCost = 4;
        GameModel.AddAlly(ally);
        ally.Damage(99);
        GameModel.Update(10f);
        // Without Disable, the ally's death is expected to leave the count at 3.
        Assert.AreEqual(3, GameModel.ResourcesCount());
    }
    
	[Test]
	public void TestYourAlly()
	{
        QuasaRelCard ally = new QuasaRelCard(21, 0);
        ally.castCost = 4;
        GameModel.AddAlly(ally);
        ally.Disable(2);
        ally.Damage(99);
        GameModel.Update(10f);
        // An ally on side 0 is expected to give no resource, unlike the side 1 allies above.
        Assert.AreEqual(3, GameModel.ResourcesCount());
    }
    
	[Test]
	public void TestWithSacrificalLamb()
	{
        GameModel.SetCurSide(1);
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);
        ally.castCost = 3;
        ally.Disable(2);

        QuasaRelCard lamb = new QuasaRelCard(150, 1);
        GameModel.AddHand(lamb);
        GameModel.Cast(lamb);
        lamb.SetTarget(ally);
        lamb.OnCast();

        GameModel.Update(10f);
        Assert.True(GameModel.GraveyardContains(ally));
        GameModel.EndTurn();

        Assert.AreEqual(4, GameModel.ResourcesCount());
    }
}
