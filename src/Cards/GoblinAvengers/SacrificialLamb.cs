/*
 * Defines an ability that kills one friendly ally and draws cards for the caster according to that
 * ally's cast cost, plus a test. Targets are the friendly allies, and CanCast requires at least
 * one. StartTargeting clears old targets before moving the camera and the card. OnCast does the
 * damage and the draws, then sends this card to the graveyard.
 */
using UnityEngine;
using System.Collections.Generic;  
using SharpUnit;

public class SacrificialLamb  : SpecificCard
{        
	public SacrificialLamb() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Sacrificial Lamb";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
	}

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies();
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToPlayer();
        MoveToCastPosition();
    }

    public override void OnCast()
    {
        // The cost is read before the damage and capped at 3, so a cost of 2 draws 2 and a cost of
        // 5 draws 3.
        int drawAmount = targets[0].castCost;
        if (drawAmount > 3)
        {
            drawAmount = 3;
        }
        // The target takes a 99-point hit credited to our hero; the test expects it to be out of
        // play afterwards.
        targets[0].Damage(99, 0.5f, GameModel.GetHero());
        for (int i = 0; i < drawAmount; i++)
        {
            // Each step of the loop draws one card for this card's owner side.
            GameModel.Draw(parent.ownerSide);
        }
        MoveCastCardToGraveyard();
    }

}

public class SacrificialLamb_Test : TestCase
{
    private static int CARD_NUMBER = 150;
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
        // Five deck cards are more than the three draws at most, so the deck cannot run out in
        // this test.
        GameModel.AddDeck(new QuasaRelCard(21, 0)); // goblin
        GameModel.AddDeck(new QuasaRelCard(21, 0)); // goblin
        GameModel.AddDeck(new QuasaRelCard(21, 0)); // goblin
        GameModel.AddDeck(new QuasaRelCard(21, 0)); // goblin
        GameModel.AddDeck(new QuasaRelCard(21, 0)); // goblin

        QuasaRelCard eule = new QuasaRelCard(40, 0); // Private Eule
        GameModel.AddAlly(eule);
        Assert.AreEqual(1, GameModel.AlliesCount());


        testCard.SetTarget(eule);
        testCard.OnCast();
        eule.Update(2);

        Assert.AreEqual(0, GameModel.AlliesCount(testCard.ownerSide));
        Assert.AreEqual(3, GameModel.HandCount()); // drew 3
    }
}
