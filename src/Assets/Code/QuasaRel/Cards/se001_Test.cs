/*
 * Tests the ability of card 13, set as hero in SetUp, through the static GameModel. The tests
 * check which hero and allies it may target, how many targets it holds, and the health each target
 * ends at. Every card is placed into the shared static model, so SetUp must replace
 * GameModel.model first or results would carry over between tests. Most tests call Update on the
 * target before checking health, so the change is expected to be applied during that update.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class se013_Test : TestCase
{
    /// <summary>
    /// Card under test, rebuilt by SetUp for every test and installed as hero there.
    /// </summary>
    QuasaRelCard testCard;
    //-----------------------------------------------------------------	
    private static int CARD_NUMBER = 13;
    public override void SetUp()
    {
        // A new model per test, so the hero, allies, hand, deck and turn state from one test don't
        // leak into the next.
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
    public void TestValidTargets()
    {
        QuasaRelCard target1 = new QuasaRelCard(13,1);
        // SetHero replaces the hero set in SetUp, so testCard is not among the three targets
        // listed below and target1 takes that place.
        GameModel.SetHero(target1);

        QuasaRelCard target2 = new QuasaRelCard(21,1);
        target2.castCost = 2;
        GameModel.AddAlly(target2);

        QuasaRelCard target3 = new QuasaRelCard(21,1);
        target3.castCost = 2;
        // A damaged ally sits next to an undamaged one; both are expected in the list, so damage
        // doesn't exclude a target.
        target3.Damage(1);
        GameModel.AddAlly(target3);

        List<QuasaRelCard> targets = testCard.GetAbilityTargets();
        // The expected order is the hero first, then allies in the order they were added.
        Assert.AreEqual(3,targets.Count);
        Assert.True(targets[0] == target1);
        Assert.True(targets[1] == target2);
        Assert.True(targets[2] == target3);

        // OnTurnStart is expected to clear any chosen targets, leaving the count at 0.
        testCard.OnTurnStart();	//Shouldn't have any targets now!
        Assert.AreEqual(0,testCard.NumberOfTargets());

        targets.Clear();
        // AI_PickBestTarget is called on target1 and is expected to return target1 itself.
        targets.Add(target1.AI_PickBestTarget());
        Assert.AreEqual(1,targets.Count);	//Hero is highest priority
        Assert.True(targets[0] == target1);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestTargetIsDamaged()
    {

        // With shadowEnergy still at its starting value the ability is expected to be unusable;
        // setting it to 10 below makes it usable.
        Assert.False(testCard.CanUseAbility());
        QuasaRelCard target1 = new QuasaRelCard(1,1);
        GameModel.SetHero(target1);

        QuasaRelCard target2 = new QuasaRelCard(21,1);
        target2.castCost = 2;
        GameModel.AddAlly(target2);
        QuasaRelCard target3 = new QuasaRelCard(21,1);
        target3.castCost = 2;
        GameModel.AddAlly(target3);
    
        testCard.shadowEnergy = 10;
        Assert.True(testCard.CanUseAbility());
        // Two targets are chosen for a single use, and both allies are expected to end at health 2
        // after Update.
        testCard.SetTarget(target2);
        testCard.SetTarget(target3);
        testCard.OnUseAbility();

        target2.Update(0.1f);
        target3.Update(0.1f);

        Assert.AreEqual(2,target2.curHealth);
        Assert.AreEqual(2,target3.curHealth);

        // StartTargeting is expected to empty the target list before the second use.
        testCard.StartTargeting();
        Assert.AreEqual(0,testCard.NumberOfTargets());

        testCard.SetTarget(target1);
        testCard.OnUseAbility();
        target1.Update(0.1f);
        // Card 1 as hero is expected to end at 28 after the same ability.
        Assert.AreEqual(28,target1.curHealth);
        
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestNoReductionFromGargoyle()
    {
        QuasaRelCard target1 = new QuasaRelCard(43,1);	//Gargoyle
        GameModel.AddAlly(target1);
        testCard.SetTarget(target1);
        testCard.OnUseAbility();
        // Update runs for 2 instead of 0.1; card 43 as the target is still expected to lose
        // exactly 2.
        target1.Update(2f);
        Assert.AreEqual(target1.maxHealth-2,target1.curHealth);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestNoReductionFromArmor()
    {
        QuasaRelCard target1 = new QuasaRelCard(1,1);	//Hero
        GameModel.SetHero(target1);
        QuasaRelCard item1 = new QuasaRelCard(176,1); //Heavy Armor
        GameModel.AddItem(item1);

        QuasaRelCard target2 = new QuasaRelCard(21,1);	//Ally
        GameModel.AddAlly(target2);
        target2.maxHealth = 10;
        target2.curHealth = 10;

        // Card 71 is cast first to confirm the item in play cuts its damage, so the later check
        // shows the ability's 2 is not cut by that item.
        QuasaRelCard card = new QuasaRelCard(71,0);	//Pyroblast
        card.SetTarget(target2);
        card.OnCast();
        Assert.AreEqual(target2.maxHealth - 2,target2.curHealth);	//Heavy Armor
        // Health is reset to full so that the ability's effect is measured from maxHealth.
        target2.curHealth = target2.maxHealth;

        testCard.SetTarget(target2);
        testCard.OnUseAbility();
        target2.Update(2f);
        Assert.AreEqual(target2.maxHealth-2,target2.curHealth);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestWithFullMoon()
    {
        // Per the inline note the ability draws, so the deck gets a card before use.
        GameModel.AddDeck(new QuasaRelCard(21,1));		//Need something since ability will draw

        QuasaRelCard target1 = new QuasaRelCard(1,1);
        GameModel.SetHero(target1);
        testCard.SetTarget(target1);
        testCard.OnUseAbility();
        target1.Update(2f);
        Assert.AreEqual(target1.maxHealth-2,target1.curHealth);

        // Card 117 is cast between two EndTurn calls; the second use is expected to give the same
        // loss of 2.
        GameModel.EndTurn();
        QuasaRelCard card = new QuasaRelCard(117,1);	//Full Moon
        GameModel.AddHand(card);
        GameModel.Cast(card);
        GameModel.EndTurn();

        testCard.SetTarget(target1);
        testCard.OnUseAbility();
        target1.Update(2f);
        Assert.AreEqual(target1.maxHealth-2,target1.curHealth);
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestWithDiscipleOfAldmor()
    {
        QuasaRelCard target1 = new QuasaRelCard(1,1);
        GameModel.SetHero(target1);
        // Built with the CardSet.Prophecies overload, which the test treats differently from a
        // plain card 21.
        QuasaRelCard target2 = new QuasaRelCard(21,CardSet.Prophecies,1);
        GameModel.AddAlly(target2);	//Disciple of Aladmor

        List<QuasaRelCard> targets = testCard.GetAbilityTargets();
        Assert.AreEqual(2,targets.Count);
        Assert.True(targets.Contains(target2));	//Disciple

        // This path goes through GameModel.Cast and GameModel.SetTarget rather than the card's own
        // methods, with no Update call. target2 is a valid target yet is expected to keep full
        // health.
        testCard.SetShadowEnergy(10);
        GameModel.Cast(testCard);
        GameModel.SetTarget(target1,false);
        GameModel.SetTarget(target2,false);
        Assert.AreEqual(target1.maxHealth-2,target1.curHealth);	//Not full
        Assert.AreEqual(target2.maxHealth,target2.curHealth);	//Disciple
    }
}
