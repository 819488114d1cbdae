/*
 * Tests card 16's ability, which moves a card from the graveyard into play as an ally. Of nine
 * graveyard cards only four are expected as targets, and each use removes just the chosen card and
 * adds one ally. Further tests cover two card 16 heroes built with different second arguments,
 * each using the ability on its own turn. They also check whether returned allies count as
 * exhausted, including with card 77 in play.
 */
using UnityEngine;
using SharpUnit;

public class se016_Test : TestCase
{
    QuasaRelCard testCard;
    //-----------------------------------------------------------------	
    private static int CARD_NUMBER = 16;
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
    public void TestCanUseAbility()
    {
        // The graveyard mixes cards 21 to 24 with several card 88 and one card 82; four targets
        // are expected, the same as the number of cards 21 to 24.
        GameModel.AddGraveyard(new QuasaRelCard(88,0));
        GameModel.AddGraveyard(new QuasaRelCard(21,0));
        GameModel.AddGraveyard(new QuasaRelCard(88,0));	//Portal
        GameModel.AddGraveyard(new QuasaRelCard(22,0));
        GameModel.AddGraveyard(new QuasaRelCard(82,0));	//Magic
        GameModel.AddGraveyard(new QuasaRelCard(23,0));
        GameModel.AddGraveyard(new QuasaRelCard(88,0));
        GameModel.AddGraveyard(new QuasaRelCard(24,0));
        GameModel.AddGraveyard(new QuasaRelCard(88,0));

        // Seven cards in hand, and the ability is still expected to be usable.
        GameModel.AddHand(new QuasaRelCard(21,0));
        GameModel.AddHand(new QuasaRelCard(21,0));	//Too Full
        GameModel.AddHand(new QuasaRelCard(21,0));
        GameModel.AddHand(new QuasaRelCard(21,0));
        GameModel.AddHand(new QuasaRelCard(21,0));
        GameModel.AddHand(new QuasaRelCard(21,0));
        GameModel.AddHand(new QuasaRelCard(21,0));
        testCard.shadowEnergy = 10;

        Assert.AreEqual(9,GameModel.GraveyardCount());
        Assert.AreEqual(0,GameModel.AlliesCount());
        Assert.True(testCard.CanUseAbility());
        Assert.AreEqual(4,testCard.GetAbilityTargets().Count);

        testCard.SetTarget(testCard.GetAbilityTargets()[0]);
        testCard.OnUseAbility();

        Assert.Equals(CardTypeEnum.Ally,GameModel.GetAlly(GameModel.AlliesCount()-1).cardType);
        // The graveyard drops from 9 to 8 and allies go from 0 to 1.
        Assert.AreEqual(8,GameModel.GraveyardCount());
        Assert.AreEqual(1,GameModel.AlliesCount());
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestDoubleGravebones()
    {
        // A second card 16, built with 1 as its second argument, replaces testCard as hero, yet
        // testCard's ability is still used below.
        QuasaRelCard hero = new QuasaRelCard(16,1);
        GameModel.SetHero(hero);

        QuasaRelCard card1 = new QuasaRelCard(21,0);
        GameModel.AddGraveyard(card1);
        QuasaRelCard card2 = new QuasaRelCard(21,1);
        // GraveyardCount is expected to be 1 with card1 in it, so the test expects card2 to be
        // kept apart from card1 by its second constructor argument.
        GameModel.AddGraveyard(card2);

        testCard.shadowEnergy = 10;
        hero.shadowEnergy = 10;

        Assert.AreEqual(0,GameModel.AlliesCount());
        Assert.AreEqual(1,GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(card1));

        testCard.SetTarget(testCard.GetAbilityTargets()[0]);
        testCard.OnUseAbility();
        Assert.AreEqual(1,GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains((card1)));
        Assert.AreEqual(0,GameModel.GraveyardCount());

        // After EndTurn the plain calls read the other side: card2 is expected among allies, and
        // card1 is counted by EnemyAlliesCount.
        GameModel.EndTurn();
        hero.SetTarget(hero.GetAbilityTargets()[0]);
        hero.OnUseAbility();

        Assert.AreEqual(1,GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains((card2)));
        Assert.AreEqual(0,GameModel.GraveyardCount());

        Assert.AreEqual(1,GameModel.EnemyAlliesCount());
        Assert.True(GameModel.AlliesContains((card1)));
        Assert.AreEqual(0,GameModel.EnemyGraveyardCount());
    }
    //-----------------------------------------------------------------	
    [Test]
    public void TestWithPortal()
    {
        QuasaRelCard card1 = new QuasaRelCard(21,0);		//Target
        GameModel.AddGraveyard(card1);

        testCard.shadowEnergy = 10;
        testCard.SetTarget(card1);
        testCard.OnUseAbility();

        Assert.AreEqual(1,GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains((card1)));
        Assert.AreEqual(0,GameModel.GraveyardCount());
        // A card returned this way is expected to be exhausted.
        Assert.True(card1.isEffectivelyExhausted());	//Check for Portal interaction

        QuasaRelCard card2 = new QuasaRelCard(77,0);		//Rolling Fog
        GameModel.AddItem(card2);
        QuasaRelCard card3 = new QuasaRelCard(21,0);		//Target
        GameModel.AddAlly(card3);
        // An ally added directly while card 77 is in play is expected not to be exhausted.
        Assert.False(card3.isEffectivelyExhausted());	//Check for Rolling Fog

        QuasaRelCard card4 = new QuasaRelCard(21,0);		//Target in Graveyard
        GameModel.AddGraveyard(card4);
        // StartTargeting clears the earlier target before card4 is chosen.
        testCard.StartTargeting();
        testCard.SetTarget(card4);
        testCard.OnUseAbility();

        // The allies now hold card1, card3 and card4.
        Assert.AreEqual(3,GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains((card4)));
        Assert.AreEqual(0,GameModel.GraveyardCount());
        Assert.True(card4.isEffectivelyExhausted());	//Check for Portal interaction

    }
}
