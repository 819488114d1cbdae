/*
 * Tests card 178's ability, which discards a hand card to turn the armor item into an ally.
 */
using UnityEngine;
using SharpUnit;

public class sf178_Test : TestCase
{
    private QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(178, CardSet.Fates, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestAbility()
    {
        GameModel.SetHero(new QuasaRelCard(1));
        GameModel.SetHero(new QuasaRelCard(1, 1));

        GameModel.AddHand(testCard);

        // The first Cast plays the armor from hand; the second, once a discard target is in hand,
        // starts the ability.
        GameModel.Cast(testCard);

        QuasaRelCard redWizard = new QuasaRelCard(21);
        GameModel.AddHand(redWizard);

        GameModel.Cast(testCard);

        // Choosing the hand card as target runs the ability: the card goes to the graveyard and
        // the armor moves from items to allies with Electric attack.
        GameModel.SetTarget(redWizard);

        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.ItemsCount());
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(testCard.cardType == CardTypeEnum.Ally);
        Assert.True(testCard.attackType == AttackTypeEnum.Electric);
    }

    [Test]
    public void TestAbilityWithBrimstoneAndDisciple()
    {
        GameModel.SetHero(new QuasaRelCard(1));
        GameModel.SetHero(new QuasaRelCard(1, 1));

        QuasaRelCard vyrgo = new QuasaRelCard(21, CardSet.Prophecies, 1);
        GameModel.AddAlly(vyrgo);

        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);

        QuasaRelCard brimstone = new QuasaRelCard(54, CardSet.Fates, 0);
        GameModel.AddHand(brimstone);

        GameModel.Cast(testCard);

        GameModel.SetTarget(brimstone);

        Assert.AreEqual(0, GameModel.HandCount());
        Assert.AreEqual(0, GameModel.ItemsCount());
        Assert.AreEqual(1, GameModel.AlliesCount());
        // These check the effects of the discard, which OnDiscardFromHand runs with
        // usedShadowEnergy forced false and then restored.
        Assert.AreEqual(3, vyrgo.curHealth);
        Assert.AreEqual(30, GameModel.GetHero(vyrgo).curHealth);
    }
}
