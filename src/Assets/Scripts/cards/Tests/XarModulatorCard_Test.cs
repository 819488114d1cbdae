/*
 * Checks that Xar Modulator's ability stays unavailable until the graveyard holds an attachment,
 * and that mana from resources does not change that. It then checks that using the ability
 * attaches the card and raises attack by 2.
 */
using SharpUnit;

public class XarModulatorCard_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public XarModulatorCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(95, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestCostResourceAndCanCast()
    {
        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);
        testCard.MakeReadied();

        Assert.AreEqual(0, GameModel.availableMana);
        // GetTargets is the cast-targeting list, which is separate from the ability's
        // GetAbilityTargets.
        Assert.AreEqual(0, testCard.GetTargets().Count);
        Assert.False(testCard.CanUseAbility());                         //  nothing in graveyard, so not usable

        QuasaRelCard resourceCard1 = new QuasaRelCard(26, 0);
        QuasaRelCard resourceCard2 = new QuasaRelCard(26, 0);

        GameModel.AddResource(resourceCard1);
        GameModel.AddResource(resourceCard2);
        Assert.AreEqual(2, GameModel.ResourcesCount());

        GameModel.UpdateAvailableMana();                                //  will now have 2 mana from the 2 resources
        Assert.AreEqual(2, GameModel.availableMana);

        Assert.AreEqual(0, testCard.GetTargets().Count);
        Assert.False(testCard.CanUseAbility());                         //  still not usable because nothing in graveyard
		
        GameModel.AddGraveyard(new QuasaRelCard(21, 0));
        GameModel.AddGraveyard(new QuasaRelCard(65, 0));
        GameModel.AddGraveyard(new QuasaRelCard(67, 0));

        Assert.False(testCard.CanUseAbility());                         //  still not usable because nothing in graveyard is an attachment
		
        QuasaRelCard abilityCard = new QuasaRelCard(154, 0);

        GameModel.AddHand(abilityCard);
        // The same card is added to the hand and then to the graveyard, and only the graveyard
        // entry matters to GetAbilityTargets.
        GameModel.AddGraveyard(abilityCard);

        Assert.True(testCard.CanUseAbility());                          //  attachment is there, so usable

        int testAttack = testCard.attack;
		
        GameModel.Cast(testCard);                       //  put Xar Modulator into play
        // The target is set and OnUseAbility is called directly, without the ability cost check or
        // any targeting interaction.
        testCard.SetTarget(abilityCard);
        testCard.OnUseAbility();

        // Attack is recalculated explicitly before the assert checks the attachment's +2.
        testCard.UpdateAttack();

        Assert.AreEqual(1, testCard.attachedCards.Count);
        Assert.AreEqual(testAttack + 2, testCard.attack);
    }
}
