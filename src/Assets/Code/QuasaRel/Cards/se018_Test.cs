/*
 * Tests card 18's ability, which is expected to give the allies on its side stealth, so the other
 * side cannot pick them as attack targets for a turn. SetCurSide chooses the side for later
 * AddAlly, AddHand and target calls, so cards are placed on each side before the ability is used
 * with shadowEnergy 3. Targets are then counted through GameModel.GetAttackTargets and each card's
 * GetTargets across several EndTurn calls. This shows when the effect starts and when it ends.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class se018_Test : TestCase
{
    QuasaRelCard testCard;
    //-----------------------------------------------------------------	
    private static int CARD_NUMBER = 18;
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
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER,testCard.cardNumber);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestOnAbility()
    {
        // Card 47 is added while side 0 is current, before the switch to side 1.
        QuasaRelCard x = new QuasaRelCard(47,0);	//Add Mycolos to Barovia
        GameModel.AddAlly(x);

        GameModel.SetCurSide(1);

        QuasaRelCard card1 = new QuasaRelCard(71,1);	//Add Pyroblast to Madame
        GameModel.AddHand(card1);
        QuasaRelCard card2 = new QuasaRelCard(21,1);	//Add Madam S
        GameModel.AddAlly(card2);

        // Before the ability, side 1 is expected to have 2 attack targets.
        List<QuasaRelCard> targets = GameModel.GetAttackTargets();
        Assert.AreEqual(2,targets.Count);
        targets = card1.GetTargets();
        Assert.AreEqual(2,targets.Count);
        targets = card2.GetTargets();
        Assert.AreEqual(2,targets.Count);

        GameModel.SetCurSide(0);
        testCard.shadowEnergy = 3;	//All
        testCard.OnUseAbility();
        GameModel.EndTurn();

        targets = GameModel.GetAttackTargets();
        // After EndTurn no attack targets remain, while card1's own targets stay at 2, so stealth
        // is expected to block attacks but not card1's targeting.
        Assert.AreEqual(0,targets.Count);
        targets = card1.GetTargets();
        Assert.AreEqual(2,targets.Count);

        GameModel.EndTurn();
        // Two more EndTurn calls pass the effect's turn, and the counts return to their starting
        // values.
        GameModel.EndTurn();	//Back to users turn

        targets = GameModel.GetAttackTargets();
        Assert.AreEqual(2,targets.Count);	
        targets = card1.GetTargets();
        Assert.AreEqual(2,targets.Count);
        targets = card2.GetTargets();
        Assert.AreEqual(2,targets.Count);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestWithNewAllies()
    {
        QuasaRelCard x = new QuasaRelCard(47,0);	//Add Mycolos to Barovia
        GameModel.AddAlly(x);

        GameModel.SetCurSide(1);

        QuasaRelCard card2 = new QuasaRelCard(21,1);	//Add Madam S
        GameModel.AddAlly(card2);

        List<QuasaRelCard> targets = GameModel.GetAttackTargets();
        Assert.AreEqual(2,targets.Count);
        targets = card2.GetTargets();
        Assert.AreEqual(2,targets.Count);

        GameModel.SetCurSide(0);
        testCard.shadowEnergy = 3;	//All
        testCard.OnUseAbility();	
        // card1 is cast in the same turn as the ability and is expected to have stealth too.
        QuasaRelCard card1 = new QuasaRelCard(21,0);	//New Ally, should get Stealth too
        GameModel.AddHand(card1);
        GameModel.Cast(card1);
        Assert.True(GameModel.CheckHasStealth(card1));
        GameModel.EndTurn();

        targets = GameModel.GetAttackTargets();
        Assert.AreEqual(0,targets.Count);

        GameModel.EndTurn();
        GameModel.EndTurn();	//Back to users turn

        targets = GameModel.GetAttackTargets();
        // Three targets now, since card1 joined the allies.
        Assert.AreEqual(3,targets.Count);	
        targets = card2.GetTargets();
        Assert.AreEqual(3,targets.Count);

        GameModel.EndTurn();
        // A card cast on a later turn is expected without stealth, so only allies arriving in the
        // turn of use get it.
        QuasaRelCard card3 = new QuasaRelCard(21,0);	//New Ally, shouldn't get Stealth
        GameModel.AddHand(card3);
        GameModel.Cast(card3);
        Assert.False(GameModel.CheckHasStealth(card3));
    }
}
