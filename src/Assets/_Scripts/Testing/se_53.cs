/*
 * Tests card 53's targeted ability and its limit on copies. SetUp only builds a fresh GameModel
 * and the card, so each test adds it as an ally itself. The damage tests compare a low-health and
 * a high-health target. The uniqueness test shows that a second copy in hand stops being castable
 * once the first is in play, and the last test checks that the ability spends no mana.
 */
using UnityEngine;

using SharpUnit;


public class se053_Test : TestCase
{
    private QuasaRelCard testCard;
	private static int CARD_NUMBER = 53;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }
    public override void TearDown() 
    {
        // NOP
    }
    
    [Test]
    public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }
    
    [Test]
    public void TestUseAbilityLowHP()
    {
        QuasaRelCard target = new QuasaRelCard(26, 1);
        GameModel.AddAlly(target);
        Assert.AreEqual(3, target.curHealth);
        
        GameModel.AddAlly(testCard);
        testCard.SetTarget(target);
        testCard.OnUseAbility();
        // A target starting at 3 health drops to 1 right after OnUseAbility, with no Update call
        // in between.
        Assert.AreEqual(1, target.curHealth);
    }
    [Test]
    public void TestUseAbilityHighHP()
    {
        QuasaRelCard target = new QuasaRelCard(40, 1);
        GameModel.AddAlly(target);
        Assert.AreEqual(8, target.curHealth);
        
        GameModel.AddAlly(testCard);
        testCard.SetTarget(target);
        testCard.OnUseAbility();
        // The 8-health target is checked only after Update(2), ending at 6.
        target.Update(2);
        Assert.AreEqual(6, target.curHealth);
    }
    [Test]
    public void TestUniqueAlly()
    {
        QuasaRelCard testCard2 = new QuasaRelCard(CARD_NUMBER, 0);
        GameModel.AddHand(testCard2);
        Assert.True(testCard2.CanCast());
        
        GameModel.AddAlly(testCard);
        Assert.False(testCard2.CanCast());
    }
    [Test]
    public void TestUseAbility ()
    {
        // Test that the ability costs no mana
        GameModel.AddAlly(testCard);
        testCard.MakeReadied();
        
        QuasaRelCard target = new QuasaRelCard(21, 1);
        GameModel.AddAlly(target);
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.AddResource(new QuasaRelCard(21, 0));
        GameModel.UpdateAvailableMana();
        Assert.AreEqual(2, GameModel.availableMana);
        GameModel.Cast(testCard);
        
        testCard.SetTarget(target);
        testCard.OnUseAbility();
        Assert.AreEqual(2, GameModel.availableMana);
        Assert.AreEqual(target.maxHealth - 2, target.curHealth);
    }
}
