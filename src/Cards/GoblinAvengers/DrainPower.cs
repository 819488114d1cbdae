/*
 * Defines an ability that takes one shadow energy from the enemy hero and attaches to that hero,
 * blocking its abilities until OnTurnEnd removes the attachment, plus a test. CanCast refuses when
 * our hero cannot target the enemy hero, or when the enemy hero already carries a card with this
 * card's number, so only one copy sits on a hero. CheckCanUseAbilities answers false for the card
 * it is attached to and true for every other card.
 */
using UnityEngine;
using SharpUnit;

public class DrainPower : SpecificCard
{                        
	public DrainPower() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Drain Power";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
	}

    public override void OnCast()
    {        
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        QuasaRelCard enemyHero = GameModel.GetEnemyHero();
        // Energy is set to one below its current value; the test expects 10 to become 9.
        enemyHero.SetShadowEnergy(enemyHero.shadowEnergy - 1); 

        // attachedTo is set before AttachCard so that CheckCanUseAbilities and OnTurnEnd can find
        // the hero.
        parent.attachedTo = enemyHero;
        parent.attachedTo.AttachCard(parent);
    }

    public override bool CanCast()
    {
        QuasaRelCard enemyHero = GameModel.GetEnemyHero();
        if (!enemyHero.CanBeTargetedBy(GameModel.GetHero()))
        {
            return false;
        }
        for (int i = 0; i < enemyHero.attachedCards.Count; i++)
        { 
            // Number 152 in set 0 is the number DrainPower_Test gives this card, so this check
            // rejects a second copy on the same hero.
            if (enemyHero.attachedCards[i].cardNumber == 152 && enemyHero.attachedCards[i].cardSet == 0)
            {
                return false;
            }
        }
        return true;
    }

    public override bool CheckCanUseAbilities(QuasaRelCard check)
    {
        if (check != parent.attachedTo)
        {
            return true;
        }
        return false;
    }  
    
    public override void OnTurnEnd()
    {
        // The block lasts until this hook runs and detaches the card from the hero it was set on.
        parent.attachedTo.RemoveAttachedCard(parent, false);
    }

}

public class DrainPower_Test : TestCase
{
    private static int CARD_NUMBER = 152;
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
    public void TestCard()
    {
        // Create a player
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);

        // Create an enemy
        QuasaRelCard enemyHero = new QuasaRelCard(5, 1); // washbog
        GameModel.SetHero(enemyHero);

        GameModel.AddAlly(new QuasaRelCard(21, 0));

        enemyHero.shadowEnergy = 10;

        GameModel.EndTurn();
        // This confirms the enemy hero can use abilities before the cast. The final assert checks
        // that it cannot after the cast and a turn end.
        Assert.True(enemyHero.CanUseAbility());

        GameModel.EndTurn();

        GameModel.AddHand(testCard);

        GameModel.Cast(testCard);

        Assert.AreEqual(9, enemyHero.shadowEnergy);

        GameModel.EndTurn();

        Assert.False(enemyHero.CanUseAbility());
    }
}
