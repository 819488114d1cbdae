/*
 * Defines an ability card that wears down one enemy weapon or armor, plus its unit tests.
 * GetTargets scans the enemy's items for weapons or armor this card may target, and CanCast allows
 * casting only when that scan finds at least one. OnCast works on the first chosen target and then
 * moves this card to the graveyard. Each test starts from a fresh GameModel and checks the
 * durability loss on two items.
 */
using UnityEngine;
using System.Collections.Generic;  
using SharpUnit;

public class AcidJet  : SpecificCard
{        
	public AcidJet() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Acid Jet";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
	}

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard card = GameModel.GetEnemyItem(i);
            // Both filters must pass: the item has to accept being targeted by this card and also
            // be a weapon or armor. Any other enemy item is skipped.
            if (card.CanBeTargetedBy(parent))
            {
                if (card.cardSubType == CardSubTypeEnum.Weapon ||
                    card.cardSubType == CardSubTypeEnum.Armor)
                {
                    targets.Add(card);
                }
            }
        }
        return targets;
    }

    public override bool CanCast()
    {
       return  GetTargets().Count > 0; 
    }

    public override void OnCast()
    {
        // Durability is decreased three separate times. The test expects a helmet at 4 to end at 1
        // and an axe at 5 to end at 2.
        targets[0].DecreaseDurability();
        targets[0].DecreaseDurability();
        targets[0].DecreaseDurability();
        MoveCastCardToGraveyard();
    }

}

public class AcidJet_Test : TestCase
{
    private static int CARD_NUMBER = 148;
    private QuasaRelCard testCard;

    public override void SetUp()
    {
        // Replacing the shared model keeps cards added by an earlier test out of this test's
        // counts.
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
        GameModel.AddItem(testCard);
        QuasaRelCard enemyHelmet = new QuasaRelCard(184, 1); // Boner Helmet
        QuasaRelCard enemyAxe = new QuasaRelCard(161, 1); // Stabbing Axe
        Assert.AreEqual(4, enemyHelmet.durability);
        Assert.AreEqual(5, enemyAxe.durability);

        GameModel.AddItem(enemyHelmet);
        testCard.SetTarget(enemyHelmet);
        testCard.OnCast();
        Assert.AreEqual(1, enemyHelmet.durability);

        testCard.SetTarget(enemyAxe);
        testCard.OnCast();
        Assert.AreEqual(2, enemyAxe.durability);
    }

}
