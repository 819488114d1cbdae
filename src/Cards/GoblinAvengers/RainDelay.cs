/*
 * Defines a support card that stops allies from attacking while it is in play, plus its tests.
 * CanCast allows only one such card across both sides by scanning both item lists for its card
 * number. OnCast puts the card among the items, sets a countdown of two turn ends and starts a
 * rain effect. OnTurnEnd counts down and, at zero, clears the effect through OnKilled and destroys
 * the card. AI_ActionScore steers the AI away from casting it unless the enemy has more allies.
 */
using UnityEngine;
using SharpUnit;

public class RainDelay  : SpecificCard
{     
	public RainDelay() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Rain Delay";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
	}

    public override bool CanCast()
    {
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            // Both item lists are checked, so a copy owned by either player blocks casting. Number
            // 151 in set 0 is the number RainDelay_Test gives this card.
            if (GameModel.GetItem(i).cardNumber == 151 && GameModel.GetItem(i).cardSet == 0) // check for another Rain Delay
            {
                return false;
            }
        }
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            if (GameModel.GetEnemyItem(i).cardNumber == 151 && GameModel.GetEnemyItem(i).cardSet == 0) // check for another Rain Delay
            {
                return false;
            }
        }
        return true;
    }

    public override bool CanAttack(QuasaRelCard check)
    {
        // This applies to allies of both sides, and non-ally cards pass. Once the card is dying
        // the block lifts, which TestDestroyed checks by moving the card to the graveyard.
        if (check.cardType == CardTypeEnum.Ally && !parent.isThisItemOrAbilityDying())
        {
            return false;
        }
        return true; 
    }

    public override void OnKilled()
    {
        // Finds the effect by the name OnCast gives it. The null check covers casts where no
        // effect was created.
        GameObject go = GameObject.Find("RainDelay");
        if (go != null)
        {
            GameObject.Destroy(go);
        }
    }

    /// <summary>
    /// OnCast sets this to 2 and each turn end subtracts one, so the card goes at the second turn
    /// end: 2 becomes 1, then 1 becomes 0.
    /// </summary>
    private int turnCountdown;
    public override void OnTurnEnd()
    {
        turnCountdown--;
        if (turnCountdown == 0)
        {
            // OnKilled runs first so the rain effect is removed before the card itself is
            // destroyed.
            OnKilled();
            parent.DestroyCard();
        }
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        GameModel.AddItem(parent);
        turnCountdown = 2;
        BlockInput(1);
        // The effect is created only for cards that have a game object, so model-only cards skip
        // loading the resource.
        if (parent.gameObject != null)
        {
            GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("sfx/RainDelay"));
            go.name = "RainDelay";
        }
    }

    public override float AI_ActionScore()
    {
        // Scores -100 when the enemy has no allies, or when we have at least as many allies as the
        // enemy. For example, 2 against 3 scores 0, and 3 against 3 scores -100.
        if (GameModel.EnemyAlliesCount() == 0)
        {
            return -100;
        }

        if (GameModel.AlliesCount() >= GameModel.EnemyAlliesCount())
        {
            return -100;
        }

        return 0;
    }
}

public class RainDelay_Test : TestCase
{
    private static int CARD_NUMBER = 151;
    private QuasaRelCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
        // SetUp puts two allies on each side, plus items and heroes, so CanAttack can be checked
        // for both players.
        QuasaRelCard health0 = new QuasaRelCard(77, 0); // Lucky Guzzar
        QuasaRelCard health1 = new QuasaRelCard(77, 1); // Lucky Guzzar
        GameModel.AddItem(health0);
        GameModel.AddItem(health1);

        QuasaRelCard ally0 = new QuasaRelCard(26, 0); // Korerra
        QuasaRelCard ally1 = new QuasaRelCard(21, 0); // Goblin Trooper
        GameModel.AddAlly(ally0);
        GameModel.AddAlly(ally1);

        QuasaRelCard ally2 = new QuasaRelCard(26, 1); // Korerra
        QuasaRelCard ally3 = new QuasaRelCard(21, 1); // Goblin Trooper
        GameModel.AddAlly(ally2);
        GameModel.AddAlly(ally3);

        QuasaRelCard hero0 = new QuasaRelCard(1, 0); // Redcap
        GameModel.SetHero(hero0);
        QuasaRelCard hero1 = new QuasaRelCard(1, 1); // Redcap
        GameModel.SetHero(hero1);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestCanCast()
    {
        Assert.True(testCard.CanCast());
        // A second copy shows three things: a copy in play blocks casting, destroying it allows
        // casting again, and an enemy-side copy blocks too.
        QuasaRelCard dumbCard = new QuasaRelCard(CARD_NUMBER, 0);
        dumbCard.OnCast();
        Assert.False(testCard.CanCast());
        dumbCard.DestroyCard();
        Assert.True(testCard.CanCast());

        QuasaRelCard dumbCard2 = new QuasaRelCard(CARD_NUMBER, 1);
        dumbCard2.OnCast();
        Assert.False(testCard.CanCast());

    }

    [Test]
    public void TestCast()
    {
        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());

        testCard.OnCast();

        // Ignore summoning sickness
        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());

        QuasaRelCard newAlly0 = new QuasaRelCard(26, 0); // Korerra
        GameModel.AddAlly(newAlly0);
        QuasaRelCard newAlly2 = new QuasaRelCard(26, 1); // Korerra
        GameModel.AddAlly(newAlly2);

        Assert.False(newAlly0.CanAttack());
        Assert.False(newAlly2.CanAttack());
        Assert.False(newAlly0.isEffectivelyExhausted());
        Assert.False(newAlly2.isEffectivelyExhausted());

        GameModel.EndTurn();

        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetAlly(2).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(2).CanAttack());

        GameModel.EndTurn();

        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetAlly(2).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(2).CanAttack());

        // Allies stay blocked through two turn ends, and after this third one they may attack.
        GameModel.EndTurn();

        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetAlly(2).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(2).CanAttack());
    }

    [Test]
    public void TestDestroyed()
    {
        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());

        testCard.OnCast();

        // Ignore summoning sickness
        Assert.False(GameModel.GetAlly(0).CanAttack());
        Assert.False(GameModel.GetAlly(1).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.False(GameModel.GetEnemyAlly(1).CanAttack());

        // Moving the card to the graveyard lifts the block at once, without waiting for the
        // countdown.
        GameModel.AddGraveyard(testCard);

        Assert.True(GameModel.GetAlly(0).CanAttack());
        Assert.True(GameModel.GetAlly(1).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(0).CanAttack());
        Assert.True(GameModel.GetEnemyAlly(1).CanAttack());
    }
}
