/*
 * Tests the card numbered 126 against a card 21 ally. In TestEffect, OnCast costs the side-1 hero
 * health equal to the ally's attack, and after Update the ally is in the graveyard or at 0 health.
 * TestWithIntoTheForest first has side 0 cast card 86, after which side 0's hero refuses
 * targeting. The enemy's 126 card then lists exactly one target, side 0's ally, and both cards end
 * in the graveyard.
 */
using System.Collections.Generic;
using SharpUnit;

public class MindControlCard_Test : TestCase
{
    private QuasaRelCard testCard;
    public MindControlCard_Test() : base() {}

    private static int CARD_NUMBER = 126;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }
    
    public override void TearDown() {}
    
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }
    
    [Test]
    public void TestEffect()
    {
        QuasaRelCard hero = new QuasaRelCard (1, 1);
        GameModel.SetHero (hero);
		QuasaRelCard leo = new QuasaRelCard (21, 1);
		GameModel.AddAlly (leo);
        leo.MakeReadied ();
        
        GameModel.AddHand (testCard);
        testCard.SetTarget (leo);
        testCard.OnCast ();
        // The expected health is computed from leo.attack at run time, so the assert holds
        // whatever attack card 21 has.
        Assert.AreEqual (hero.maxHealth - leo.attack, hero.curHealth);

        leo.Update (20);
        // the targeted card should be dead by now
        Assert.True (GameModel.GraveyardContains (leo) || leo.curHealth == 0);
    }
    
    [Test]
	public void TestWithIntoTheForest ()
	{
        // setup some alliles
        QuasaRelCard hero = new QuasaRelCard (1, 0);
        GameModel.SetHero (hero);
        QuasaRelCard ally = new QuasaRelCard (21, 0);
        GameModel.AddAlly (ally);
        QuasaRelCard itf = new QuasaRelCard (86, 0);
        GameModel.AddHand (itf);
        GameModel.Cast (itf);
        
        // With card 86 in play, CanBeTargetedBy(null) returns false for side 0's hero.
        Assert.False (hero.CanBeTargetedBy (null));
        
        // EndTurn passes play to side 1, which owns the 126 card added next.
        GameModel.EndTurn ();
        
		QuasaRelCard mc = new QuasaRelCard (126, 1);
		GameModel.AddHand (mc);
        
        Assert.True (mc.CanCast ());
        
        List<QuasaRelCard> targets = mc.GetTargets ();
        Assert.AreEqual (1, targets.Count);
        Assert.True (targets [0] == ally);
        
		// cast it
        mc.SetTarget (ally);
        mc.OnCast ();
        ally.Update (20);
        Assert.True (GameModel.GraveyardContains (ally));
        Assert.True (GameModel.GraveyardContains (mc));
	}
}
