using UnityEngine;

using SharpUnit;


public class se049_Test : TestCase
{
    private QuasaRelCard testCard;
	private static int CARD_NUMBER = 49;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
        
        // The card is placed as an ally in setup, so every test sees its end-of-turn effects.
        GameModel.AddAlly(testCard);
        
        // Heroes are set for side 0 and side 1 before any test calls EndTurn.
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
    }
    public override void TearDown() 
    {
        // NOP
    }
    

    // Test basic regeneration of health points
    [Test]
    public void TestRegenerate()
    {
        Assert.AreEqual(4, testCard.curHealth);
        testCard.Damage(2);
        Assert.AreEqual(2, testCard.curHealth);
        
        // Health comes back 1 per return to side 0: 2 of 4 stays 2 on side 1, becomes 3, then 4,
        // and stays capped at 4 after more turns.
        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.CurSide());
        Assert.AreEqual(2, testCard.curHealth);
        GameModel.EndTurn();
        Assert.AreEqual(0, GameModel.CurSide());
        Assert.AreEqual(3, testCard.curHealth);
        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.CurSide());
        Assert.AreEqual(3, testCard.curHealth);
        GameModel.EndTurn();
        Assert.AreEqual(0, GameModel.CurSide());
        Assert.AreEqual(4, testCard.curHealth);
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(4, testCard.curHealth);
    }
    // Test that Bad Wolf is still vulnerable to DOTs
    [Test]
    public void TestWithDOT()
    {
        // Poison the card and make sure it is back at full health by next turn
        testCard.Poison(null);
        // Two EndTurn calls return to side 0, where the card must be at full health again despite
        // the poison.
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
        
        // Attack the card down close to death, then make sure it dies after the damage over time is
        // applied
        GameModel.EndTurn();
        testCard.Damage(testCard.maxHealth - 1);
        // The Update calls let pending effects resolve; left at 1 health, the card must end up as
        // the only graveyard card.
        testCard.Update(5);
        GameModel.EndTurn();
        testCard.Update(5);
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(testCard));
    }
    
}
