/*
 * Tests card 56 of the Prophecies set: side 0 casts it, then side 1 gets a hand card and five
 * resources, and after EndTurn side 1 has 5 mana. Casting enemySpell is then expected to leave the
 * side 0 hero at full health and move the card under test to the graveyard. enemySpell should stay
 * in hand while still using up all 5 mana.
 */
using UnityEngine;
using SharpUnit;

public class ex056_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(56, CardSet.Prophecies);
	}

	public override void TearDown() {}


	[Test]
	public void TestAbility()
    {
        // Setup heroes
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(11, 1);
        GameModel.SetHero(enemyHero);
        
        // Cast the card
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        
        // Make enemy stuff
        QuasaRelCard enemySpell = new QuasaRelCard(78, 1);
        GameModel.AddHand(enemySpell);
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));
        GameModel.AddResource(new QuasaRelCard(21, 1));

        GameModel.EndTurn();
        // Mana is recomputed explicitly after EndTurn so that the 5 read below reflects the five
        // side 1 resources.
        GameModel.UpdateAvailableMana();
        Assert.AreEqual(5, GameModel.availableMana);
        GameModel.Cast(enemySpell);
        Assert.AreEqual(hero.maxHealth, hero.curHealth);
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.True(GameModel.HandContains(enemySpell));

        GameModel.UpdateAvailableMana();
        Assert.AreEqual(0, GameModel.availableMana);
    }
}
