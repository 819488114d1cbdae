/*
 * Tests for card 143 of the Prophecies set, whose targeted ability turns item testCard2 into an
 * Ally with 4 health and 2 attack. The other tests repeat that conversion with a trap card, a
 * winter card, or a resource-producing card named thoughtful in play. Each test sets up two heroes
 * and side 0 as the current side. Every use of the ability sets a target before calling
 * OnUseAbility.
 */
using UnityEngine;
using SharpUnit;

public class ex143_Test : TestCase
{
    private QuasaRelCard testCard;

    public ex143_Test() : base()
    {
    }

    // Use this for initialization
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(143, CardSet.Prophecies);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 10;
        QuasaRelCard hero2 = new QuasaRelCard(5, 1);
        GameModel.SetHero(hero2);

        GameModel.SetCurSide(0);

        QuasaRelCard testCard2 = new QuasaRelCard(76, 0);
        GameModel.AddItem(testCard2);
        // testCard2 is updated once after it is added as an item, before the ability changes it.
        testCard2.Update(5);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        testCard.Update(5);

        testCard.SetTarget(testCard2);
        testCard.OnUseAbility();

        // After the conversion the card must be an Ally with exactly 4 health and 2 attack.
        Assert.True(testCard2.cardType == CardTypeEnum.Ally);
        Assert.AreEqual(testCard2.curHealth, 4);
        Assert.AreEqual(testCard2.attack, 2);
    }

    [Test]
    public void TestWithDeathTrap()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 10;
        QuasaRelCard hero2 = new QuasaRelCard(5, 1);
        GameModel.SetHero(hero2);

        GameModel.SetCurSide(0);

        QuasaRelCard testCard2 = new QuasaRelCard(76, 0);
        GameModel.AddItem(testCard2);
        testCard2.Update(5);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        testCard.Update(5);

        // A side 1 trap is in play when the ability is used. After trap.Update the trap must still
        // be among the items, and the converted ally must keep 4 health and 2 attack.
        QuasaRelCard trap = new QuasaRelCard(85, 1);
        GameModel.AddHand(trap);
        GameModel.Cast(trap);

        testCard.SetTarget(testCard2);
        testCard.OnUseAbility();

        trap.Update(5);

        Assert.True(GameModel.ItemsContains(trap));
        Assert.True(testCard2.cardType == CardTypeEnum.Ally);
        Assert.AreEqual(testCard2.curHealth, 4);
        Assert.AreEqual(testCard2.attack, 2);
    }

    [Test]
    public void TestWithVoiceOfWinter()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 10;
        QuasaRelCard hero2 = new QuasaRelCard(5, 1);
        GameModel.SetHero(hero2);

        GameModel.SetCurSide(0);

        QuasaRelCard testCard2 = new QuasaRelCard(76, 0);
        GameModel.AddItem(testCard2);
        testCard2.Update(5);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        testCard.Update(5);

        // A winter card from side 1 is cast before the conversion, and the converted card must end
        // with frozenCountdown 0.
        QuasaRelCard winter = new QuasaRelCard(190, 1);
        GameModel.AddHand(winter);
        GameModel.Cast(winter);

        testCard.SetTarget(testCard2);
        testCard.OnUseAbility();

        Assert.AreEqual(0, testCard2.frozenCountdown);
    }

    [Test]
    public void TestWithThoughtfulInvestment()
    {
        QuasaRelCard hero = new QuasaRelCard(5, 0);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 10;
        QuasaRelCard hero2 = new QuasaRelCard(5, 1);
        GameModel.SetHero(hero2);

        GameModel.SetCurSide(0);

        QuasaRelCard thoughtful = new QuasaRelCard(129, CardSet.Prophecies);
        GameModel.AddHand(thoughtful);
        GameModel.Cast(thoughtful);

        // thoughtful adds one resource per full round, going from 0 to 1.
        Assert.AreEqual(0, GameModel.ResourcesCount());
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.ResourcesCount());

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        testCard.Update(5);

        testCard.SetTarget(thoughtful);
        testCard.OnUseAbility();

        // After the conversion there is 1 ally, and the resource gained earlier stays at 1.
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.AreEqual(1, GameModel.ResourcesCount());

        QuasaRelCard thoughtful2 = new QuasaRelCard(129, CardSet.Prophecies);
        GameModel.AddHand(thoughtful2);
        GameModel.Cast(thoughtful2);

        Assert.AreEqual(1, GameModel.ResourcesCount());
        GameModel.EndTurn();
        GameModel.EndTurn();
        // With a second copy in play, one round raises resources from 1 to 2 and not to 3.
        Assert.AreEqual(2, GameModel.ResourcesCount());

        // The ability is used again on the same target, and the asserts expect 2 allies and 2
        // resources.
        testCard.SetTarget(thoughtful);
        testCard.OnUseAbility();

        Assert.AreEqual(2, GameModel.AlliesCount());
        Assert.AreEqual(2, GameModel.ResourcesCount());
    }


}
