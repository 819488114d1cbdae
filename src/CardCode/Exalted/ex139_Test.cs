/*
 * Tests for card 139 of the Prophecies set, each run against a fresh GameModel that SetUp builds.
 * Together they check four things: an end-of-round passive that adds one shadow energy to the hero
 * and one durability to the card; a loss of 5 hero health when the card is destroyed; allies able
 * to attack after the card is cast twice; and a long sequence in which isth1's exhausted state
 * switches on and off as other cards enter and leave play.
 */
using UnityEngine;
using SharpUnit;

public class ex139_Test : TestCase
{
    /// <summary>
    /// Rebuilt in every SetUp, so each test starts with a copy that has never been cast.
    /// </summary>
    private QuasaRelCard testCard;

    public ex139_Test() : base()
    {
    }

    // Use this for initialization
    public override void SetUp()
    {
        // Replacing GameModel.model resets the state that every static GameModel call works on.
        // Without it, heroes, hands and boards from earlier tests would carry over.
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(139, CardSet.Prophecies);
    }

    public override void TearDown()
    {

    }

    [Test]
    public void TestArmorPassive()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);

        int se = hero.shadowEnergy;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // Durability is set after Cast, so the baseline is a known value and not whatever the card
        // has after it is cast.
        testCard.durability = 3;

        int dur = testCard.durability;

        // Two EndTurn calls pass the turn away and back again. The asserts expect exactly one
        // gain, so durability 3 must become 4.
        GameModel.EndTurn();
        GameModel.EndTurn();

        Assert.AreEqual(se + 1, hero.shadowEnergy);
        Assert.AreEqual(dur + 1, testCard.durability);
    }

    [Test]
    public void TestOnDestroyArmor()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);

        int startHealth = hero.curHealth;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);


        // This large hit destroys the card. The assert expects the hero to lose exactly 5 health
        // as a result.
        testCard.Damage(99);

        Assert.AreEqual(startHealth-5, hero.curHealth);
    }

    [Test]
    public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);

        QuasaRelCard isth1 = new QuasaRelCard(21, 0);
        GameModel.AddHand(isth1);
        GameModel.Cast(isth1);

        // Baseline: an ally that has just been cast cannot attack yet, so the true results later
        // in the test come from testCard.
        Assert.False(isth1.CanAttack());

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // The second Cast acts on the card that is already in play, and the asserts below depend
        // on its effect.
        GameModel.Cast(testCard);

        QuasaRelCard isth2 = new QuasaRelCard(21, 0);
        // isth2 enters play after the effect and isth3 passes through the graveyard first, so the
        // effect is checked on allies that arrive later too.
        GameModel.AddAlly(isth2);
        QuasaRelCard isth3 = new QuasaRelCard(21, 0);
        GameModel.AddGraveyard(isth3);
        GameModel.AddAlly(isth3);

        Assert.True(isth1.CanAttack());
        Assert.True(isth2.CanAttack());
        Assert.True(isth3.CanAttack());
    }

    [Test]
    public void TestUseAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);

        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);

        QuasaRelCard isth1 = new QuasaRelCard(21, 0);
        GameModel.AddHand(isth1);

        QuasaRelCard isth2 = new QuasaRelCard(21, 0);
        GameModel.AddHand(isth2);

        QuasaRelCard testCard2 = new QuasaRelCard(139, CardSet.Prophecies, 0);
        GameModel.AddHand(testCard2);

        GameModel.AddHand(testCard);

        GameModel.availableMana = 20;

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.Cast(isth1);


        // isth1 is exhausted when it arrives. OnUseAbility followed by Update(1.0f) clears that,
        // and removing testCard from the game brings it back.
        Assert.True(isth1.isEffectivelyExhausted());

        testCard.OnUseAbility();
        isth1.Update(1.0f);

        Assert.False(isth1.isEffectivelyExhausted());

        Assert.True(testCard2.CanCast());

        GameModel.RemoveFromTheGame(testCard);

        Assert.True(GameModel.RemovedContains(testCard));
        Assert.True(isth1.isEffectivelyExhausted());

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.True(isth1.isEffectivelyExhausted());

        testCard.OnUseAbility();

        Assert.False(isth1.isEffectivelyExhausted());

        // While testCard's ability is active, loestStaff in play makes isth1 exhausted again. Once
        // winterCall targets it, isth1 is no longer exhausted. Putting winterCall back in hand
        // restores the exhausted state, and sending loestStaff to hand clears it again.
        QuasaRelCard loestStaff = new QuasaRelCard(5, CardSet.Prophecies, 1);
        GameModel.AddAlly(loestStaff);

        Assert.True(isth1.isEffectivelyExhausted());

        QuasaRelCard winterCall = new QuasaRelCard(6, CardSet.Prophecies, 0);
        GameModel.Cast(winterCall);
        winterCall.SetTarget(loestStaff);
        winterCall.OnCast();

        Assert.False(isth1.isEffectivelyExhausted());

        GameModel.AddHand(winterCall);

        Assert.True(isth1.isEffectivelyExhausted());

        GameModel.AddHand(loestStaff);

        Assert.False(isth1.isEffectivelyExhausted());


        QuasaRelCard thoughtful = new QuasaRelCard(159, 0);
        GameModel.AddHand(thoughtful);

        // After thoughtful targets testCard, isth1 stays exhausted even when loestStaff comes back
        // and testCard2 is cast.
        thoughtful.SetTarget(testCard);
        thoughtful.OnCast();

        Assert.True(isth1.isEffectivelyExhausted());
        GameModel.AddAlly(loestStaff);

        Assert.True(isth1.isEffectivelyExhausted());

        GameModel.Cast(testCard2);

        Assert.True(isth1.isEffectivelyExhausted());

        testCard2.OnUseAbility();


        // isth2 enters after testCard2's ability is used and starts out exhausted. Moving
        // loestStaff to hand leaves both allies unexhausted.
        GameModel.Cast(isth2);
        Assert.True(isth2.isEffectivelyExhausted());

        GameModel.AddHand(loestStaff);
        Assert.False(isth2.isEffectivelyExhausted());
        Assert.False(isth1.isEffectivelyExhausted());
    }

}
