/*
 * Defines an ability that adds three shadow energy to the current hero and then moves itself to
 * the graveyard, plus a test that checks the gain.
 */
using UnityEngine;
using SharpUnit;

public class ShadowFont  : SpecificCard
{        
	public ShadowFont() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Shadow Font";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
	}

    public override void OnCast()
    {
        // Energy is set to the current value plus three; the test's hero goes from 5 to 8.
        GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy + 3);
        MoveCastCardToGraveyard();
    }

}

public class ShadowFont_Test : TestCase
{
    private static int CARD_NUMBER = 149;
    private QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestUse()
    {
        GameModel.AddHand(testCard);
        QuasaRelCard hero = new QuasaRelCard(1, 0); // Redcap
        hero.SetShadowEnergy(5);
        GameModel.SetHero(hero);
        // The test calls Cast on a card in hand, so it runs the full casting path rather than
        // OnCast alone.
        GameModel.Cast(testCard);
        Assert.AreEqual(8, hero.shadowEnergy);
    }

}
