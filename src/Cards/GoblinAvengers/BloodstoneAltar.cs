/*
 * Defines an artifact item that raises the attack of its owner's wounded allies by one, plus a
 * test. GetAttackValueChange supplies the bonus for each ally. OnCast and OnDestroyed ask allies
 * to recompute their attack, so the bonus appears when the altar enters play and drops when it
 * leaves. CanCastOnlyOneItem gates casting.
 */
using UnityEngine;
using SharpUnit;

public class BloodstoneAltar  : SpecificCard
{        
	public BloodstoneAltar() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Bloodstone Altar";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
	}

    public override void OnCast()
    {
        // The altar is placed among the items before the loop, so it is already in play when each
        // ally's attack is recomputed.
        GameModel.AddItem(parent);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            GameModel.GetAlly(i).UpdateAttack();
        }
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        // Refreshes the allies of the altar's owner side, not the current side, so their attack
        // falls back once the altar is gone.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
        {
            GameModel.GetAlly(parent.ownerSide, i).UpdateAttack();
        }
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        // Only allies on the altar's side that are below maximum health get +1. For example, an
        // ally at 2 of 3 health gains 1, and one at full health gains 0.
        if (card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.curHealth < card.maxHealth)
        {
            return 1;
        }
        return 0;
    }
}

public class BloodstoneAltar_Test : TestCase
{
    private static int CARD_NUMBER = 146;
    private QuasaRelCard testCard;
    private QuasaRelCard enemyAlly;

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
        GameModel.SetCurSide(0); 
        QuasaRelCard ally = new QuasaRelCard(21, 0);
        GameModel.AddAlly(ally);
        GameModel.AddItem(testCard);
        Assert.AreEqual(3, ally.attack);

        QuasaRelCard enemyAlly = new QuasaRelCard(47, 1);
        GameModel.AddAlly(enemyAlly);
        Assert.AreEqual(1, enemyAlly.attack);

        // The test expects the ally's attack to go from 3 to 4 after it takes damage and Update
        // runs.
        GameModel.Attack(enemyAlly, ally);
        ally.Update(1);
        Assert.AreEqual(4, ally.attack);

    }
}
