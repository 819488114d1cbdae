/*
 * Tests card 14's ability, which targets cards in hand and raises a hand weapon's baseAttack. Each
 * test starts from a new static GameModel, then adds hand and resource cards before asking for
 * targets. The target list therefore depends on what is in hand and on how many resources exist
 * when GetAbilityTargets is called.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class se014_Test : TestCase
{
    QuasaRelCard testCard;
    //-----------------------------------------------------------------	
    private static int CARD_NUMBER = 14;
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER,0);
        GameModel.SetHero(testCard);
    }
	//-----------------------------------------------------------------	
    public override void TearDown()
    {
    }


    //-----------------------------------------------------------------	
    [Test]
    public void TestAbility()
    {
        QuasaRelCard target = new QuasaRelCard(13,1);
        GameModel.SetHero(target);
        GameModel.AddAlly(new QuasaRelCard(21,1));
        QuasaRelCard card1 = new QuasaRelCard(21,0);
        GameModel.AddHand(card1);
        QuasaRelCard card2 = new QuasaRelCard(185,0);
        GameModel.AddHand(card2);
        // Energy is set to ten times the ability cost so cost cannot block the use.
        testCard.shadowEnergy = testCard.AbilityCost() * 10;
        // Six resource cards are added before targets are listed.
        GameModel.AddResource(new QuasaRelCard(21,0));
        GameModel.AddResource(new QuasaRelCard(21,0));
        GameModel.AddResource(new QuasaRelCard(21,0));
        GameModel.AddResource(new QuasaRelCard(21,0));
        GameModel.AddResource(new QuasaRelCard(21,0));
        GameModel.AddResource(new QuasaRelCard(21,0));

        // Of the two hand cards, only card2 (card 185) is expected as a target.
        List<QuasaRelCard> targets = testCard.GetAbilityTargets();
        Assert.AreEqual(1,targets.Count);
        Assert.True(targets[0] == card2);

        testCard.SetTarget(card2);
        testCard.OnUseAbility();
        // A fresh card 185 gives the unmodified baseAttack, so the assertion shows the use added
        // exactly 1.
        QuasaRelCard weapon = new QuasaRelCard(185,0);
        Assert.AreEqual(weapon.baseAttack+1,card2.baseAttack);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestTargets()
    {
        QuasaRelCard card1 = new QuasaRelCard(188,0);
        GameModel.AddHand(card1);
        QuasaRelCard card2 = new QuasaRelCard(189,0);
        GameModel.AddHand(card2);

        GameModel.AddResource(new QuasaRelCard(21,0));
        GameModel.AddResource(new QuasaRelCard(21,0));
        GameModel.AddResource(new QuasaRelCard(21,0));
        // The count is expected to stay at 2 whether three or five resources are in play.
        Assert.AreEqual(2,testCard.GetAbilityTargets().Count);
        GameModel.AddResource(new QuasaRelCard(21,0));
        GameModel.AddResource(new QuasaRelCard(21,0));
        Assert.AreEqual(2,testCard.GetAbilityTargets().Count);
    }
}
