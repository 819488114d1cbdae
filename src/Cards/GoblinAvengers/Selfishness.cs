using UnityEngine;
using System.Collections.Generic;  
using SharpUnit;

public class Selfishness  : SpecificCard
{        
	public Selfishness() 
	{
	}
    public override void Init()
	{
		parent.cardName = "Selfishness";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
	}

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        // Only enemy allies that can take attachments are offered.
        return GetTargets_EnemyAllies_ForAttachment();
    }

    public override bool CanCast()
    {
        // An empty target list blocks the cast.
        return GetTargets().Count > 0;
    }

    public override void OnCast()
    {
        targets[0].AttachCard(parent);
    }

    /// <summary>
    /// Only the carrier loses Protector, unless it is immune to enemy attachments. In the test,
    /// Eule is no longer a protector after the cast.
    /// </summary>
    public override bool CheckCanUseProtector(QuasaRelCard check)
    {
        if (check != parent.attachedTo)
        {
            return true;
        }

        // if attached to a Robore Defender, then they are both placed into the discard at the same time.  So check to 
        // see if it can use it's ability. 
        if (GameModel.CheckImmuneToEnemyAttachments(check))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The same rule as CheckCanUseProtector, applied to Defender. In the test, Robore Defender
    /// loses Defender after the cast.
    /// </summary>
    public override bool CheckCanUseDefender(QuasaRelCard check)
    {
        if (check != parent.attachedTo)
        {
            return true;
        }

        // if attached to a Robore Defender, then they are both placed into the discard at the same time.  So check to 
        // see if it can use it's ability. 
        if (GameModel.CheckImmuneToEnemyAttachments(check))
        {
            return true;
        }

        return false;
    }   

    /// <summary>
    /// The carrier cannot be targeted during its own side's turn, so its owner's cards cannot reach
    /// it. On the opponent's turn, or when the carrier is immune to enemy attachments, targeting is
    /// allowed. In the test, Wink cannot pick the carrier.
    /// </summary>
    public override bool CanBeTargeted(QuasaRelCard check, QuasaRelCard targeter)
    {
        if (check != parent.attachedTo)
        {
            return true;
        }

        if (GameModel.CheckImmuneToEnemyAttachments(check))
        {
            return true;
        }

        if (check.ownerSide == GameModel.CurSide())
        {
            return false;
        }

        return true;
       
    } 
}

public class Selfishness_Test : TestCase
{
    private static int CARD_NUMBER = 147;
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
    public void TestUseOnProtector()
    {
        QuasaRelCard ally = new QuasaRelCard(40, 1); // Eule
        GameModel.AddAlly(ally);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());

        // Check to see ally has protector
        Assert.AreEqual(true, GameModel.CheckIsProtector(ally));
        testCard.SetTarget(ally);
        testCard.OnCast();

        GameModel.EndTurn();
        Assert.AreEqual(false, GameModel.CheckIsProtector(ally));
        GameModel.EndTurn();

        QuasaRelCard goblin = new QuasaRelCard(21, 0);
        GameModel.AddAlly(goblin);

        Assert.AreEqual(true, GameModel.GetEnemyAlly(0).CanBeTargetedBy(goblin));

    }


    [Test]
    public void TestUseOnDefender()
    {
        QuasaRelCard ally = new QuasaRelCard(52, 1); // Robore Defender
        GameModel.AddAlly(ally);
        Assert.AreEqual(1, GameModel.EnemyAlliesCount());

        // Check to see ally has defender
        Assert.AreEqual(true, GameModel.CheckIsDefender(ally));
        testCard.SetTarget(ally);
        testCard.OnCast();

        GameModel.EndTurn();
        Assert.AreEqual(false, GameModel.CheckIsDefender(ally));
    }

    [Test]
    public void TestWithRetreat()
    {
        QuasaRelCard ally = new QuasaRelCard(40, 0); // Eule
        GameModel.AddAlly(ally);
        Assert.AreEqual(1, GameModel.AlliesCount());

        GameModel.EndTurn();

        testCard.SetTarget(ally);
        testCard.OnCast();

        GameModel.EndTurn();

        // check Wink can not target ally
        QuasaRelCard wink = new QuasaRelCard(132, 0);
        Assert.False(wink.GetTargets().Contains(ally));
        Assert.False(ally.CanBeTargetedBy(GameModel.GetHero(ally)));
    }
 

}
