/*
 * Defines a support card that stops allies from attacking while it is in play and destroys itself
 * after two turn ends, plus a test. OnCast puts the card among the items, and OnTurnEnd counts
 * turn ends in turnCount. CanAttack is consulted for each card. CanCastOnlyOneItem gates casting.
 */
using UnityEngine;
using SharpUnit;

public class UrgentBusiness  : SpecificCard
{     
	public UrgentBusiness() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Urgent Business";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
	}

    public override void OnCast()
    { 
        GameModel.AddItem(parent);
    }

    /// <summary>
    /// Starts at 0 and rises by one each turn end. The card is destroyed when the count reaches 2,
    /// which is the second turn end after it entered play.
    /// </summary>
    private int turnCount;
    public override void OnTurnEnd()
    {
        turnCount++;
        if (turnCount == 2)
        {
            parent.DestroyCard();
        }
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

     public override bool CanAttack(QuasaRelCard check)
     {
         // Every card of type Ally is refused, whichever side it is on, and other card types pass.
         if (check.cardType == CardTypeEnum.Ally)
         {
             return false;
         }
         return true;
     }
}

public class UrgentBusiness_Test : TestCase
{
    private static int CARD_NUMBER = 153;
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
    public void TestEffect()
    {
        QuasaRelCard hero = new QuasaRelCard(1, 0); // Redcap
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1); // Redcap
        GameModel.SetHero(enemyHero);

        QuasaRelCard weapon = new QuasaRelCard(185, 0); // breadknife
        GameModel.AddItem(weapon);

        QuasaRelCard enemyHelmet = new QuasaRelCard(185, 1);
        GameModel.AddItem(enemyHelmet);

        Assert.True(hero.CanAttack());

        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);

        // The caster's side holds its weapon plus this card after casting, which gives 2.
        Assert.AreEqual(2, GameModel.ItemsCount());

        Assert.False(hero.CanAttack());

        // End player's turn
        GameModel.EndTurn();

        // Check owner can't attack
        Assert.False(enemyHero.CanAttack());

        // End start of player's next turn
        GameModel.EndTurn();
        
        // Check no one can attack
        Assert.False(hero.CanAttack());

        // End end of player's next turn
        GameModel.EndTurn();

        // Check only enemy card is removed.
        Assert.AreEqual(1, GameModel.EnemyItemsCount());

        // Check can attack again
        Assert.True(enemyHero.CanAttack());

        // Once the card is gone, the first hero can attack again when its turn comes round.
        GameModel.EndTurn();

        Assert.True(hero.CanAttack());
    }
}
