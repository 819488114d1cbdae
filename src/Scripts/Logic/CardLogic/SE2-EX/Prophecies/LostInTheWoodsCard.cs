/*
 * Defines Lost in the Woods, an attachment that can be cast on any ally of either side, and tests
 * for both cases. On cast it strips the ally's other attachments, attaches itself and disables the
 * ally. An own ally is disabled for 1 with endCount starting at 0. An enemy ally is disabled for 2
 * with endCount starting at 1. Each turn end advances endCount, and at 2 the card clears the
 * disable and destroys itself. While the card is attached, the ally cannot be targeted as long as
 * Hidden is usable.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

public class LostInTheWoodsCard_Test : TestCase
{
    QuasaRelCard testCard;

    public LostInTheWoodsCard_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(84, CardSet.Prophecies, 0);
    }
    public override void TearDown() {}


    [Test]
    public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(2, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);

        QuasaRelCard ally = new QuasaRelCard(21, 0);
        ally.curHealth = 10;
        GameModel.AddAlly(ally);

        QuasaRelCard attach1 = new QuasaRelCard(67, 0);
        attach1.SetTarget(ally);
        attach1.OnCast();
        QuasaRelCard attach2 = new QuasaRelCard(66, 0);
        attach2.SetTarget(ally);
        attach2.OnCast();

        Assert.AreEqual(2, ally.attachedCards.Count);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        // OnCast is called directly once the target is set, so that the attach and disable steps
        // run.
        testCard.OnCast();

        // Only this card is left attached, and both earlier attachments have gone to the
        // graveyard.
        Assert.AreEqual(1, ally.attachedCards.Count);
        Assert.True(GameModel.GraveyardContains(attach2));
        Assert.True(GameModel.GraveyardContains(attach1));
        // An own ally gets Disable(1), and the countdown stays at 1 until the card releases the
        // ally.
        Assert.AreEqual(1, ally.disabledCountdown);
        GameModel.EndTurn();
        Assert.AreEqual(1, ally.attachedCards.Count);
		List<QuasaRelCard> attackTargets = GameModel.GetAttackTargets();
		// After the turn ends, only one attack target is offered because the attached ally cannot
		// be targeted.
		Assert.AreEqual(1, attackTargets.Count);
        GameModel.EndTurn();
        Assert.AreEqual(1, ally.attachedCards.Count);
        Assert.AreEqual(1, ally.disabledCountdown);
        GameModel.EndTurn();
        testCard.Update(2);
        Assert.AreEqual(0, ally.attachedCards.Count);
        Assert.AreEqual(0, ally.disabledCountdown);
        Assert.False(ally.isEffectivelyExhausted());
    }

    [Test]
    public void TestAbilityOnEnemy()
    {
        QuasaRelCard hero = new QuasaRelCard(2, 0);
        GameModel.SetHero(hero);
        QuasaRelCard hero2 = new QuasaRelCard(3, 1);
        GameModel.SetHero(hero2);

        QuasaRelCard ally = new QuasaRelCard(21, 1);
        ally.curHealth = 10;
        GameModel.AddAlly(ally);

        QuasaRelCard attach1 = new QuasaRelCard(67, 0);
        attach1.SetTarget(ally);
        attach1.OnCast();
        QuasaRelCard attach2 = new QuasaRelCard(66, 0);
        attach2.SetTarget(ally);
        attach2.OnCast();

        Assert.AreEqual(2, ally.attachedCards.Count);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        testCard.SetTarget(ally);
        testCard.OnCast();

        Assert.AreEqual(1, ally.attachedCards.Count);
        Assert.True(GameModel.GraveyardContains(attach2));
        Assert.True(GameModel.GraveyardContains(attach1));
        // An enemy ally gets a longer disable and a head start on endCount, so one more turn end
        // releases it.
        Assert.True(ally.disabledCountdown > 0);
        GameModel.EndTurn();
        Assert.AreEqual(1, ally.attachedCards.Count);
		List<QuasaRelCard> attackTargets = GameModel.GetAttackTargets();

        Assert.AreEqual(1, attackTargets.Count);
        GameModel.EndTurn();
        Assert.AreEqual(0, ally.attachedCards.Count);
        Assert.AreEqual(0, ally.disabledCountdown);
        Assert.False(ally.isEffectivelyExhausted());
    }
}

public class LostInTheWoodsCard : SpecificCard
{
    /// <summary>
    /// Counts turn ends toward release. OnCast sets its starting value, and OnTurnEnd releases the
    /// ally when it reaches 2.
    /// </summary>
    int endCount;
    public LostInTheWoodsCard() {}

    public override void Init()
    {
        parent.cardName = "Lost in the Woods";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override int NumberOfTargets() {return 1;}
    /// <summary>
    /// Every ally of both sides is a target, own allies first. CanCast only needs this list to be
    /// non-empty.
    /// </summary>
    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> ret = new List<QuasaRelCard>();
        for(int i = 0; i < GameModel.AlliesCount(); i++)
        {
            ret.Add(GameModel.GetAlly(i));
        }
        for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            ret.Add(GameModel.GetEnemyAlly(i));
        }
        return ret;
    }

    /// <summary>
    /// Clears any earlier selection before the player picks a new target.
    /// </summary>
    public override void StartTargeting()
    {
        MoveToCastPosition();
        targets.Clear();
        MoveCameraToAll();
    }
    public override void OnCast() 
    {
        // The ally's existing attachments are removed before this card attaches, so this card ends
        // up as its only attachment.
        targets[0].RemoveAttachCards();
        targets[0].AttachCard(parent);
        // Example: cast on an own ally, endCount starts at 0 and the ally is released at the
        // second counted turn end. Cast on an enemy ally, endCount starts at 1 and the ally is
        // released at the first.
        if(targets[0].ownerSide == parent.ownerSide)
        {
            targets[0].Disable(1);
            endCount = 0;
        }
        else
        {
            endCount = 1;
            targets[0].Disable(2);
        }
    }

    public override void OnTurnEnd()
    {
        endCount++;
        if(endCount == 2)
        {
            // The countdown is zeroed before the card is destroyed, so the ally is not left
            // disabled after the attachment is gone.
            parent.attachedTo.disabledCountdown = 0;
            parent.Damage(99);
        }
    }

    /// <summary>
    /// Protects only the attached ally, and only while CheckCanUseHidden allows it. Every other
    /// card stays targetable, and so does the ally when Hidden is blocked.
    /// </summary>
    public override bool CanBeTargeted(QuasaRelCard check, QuasaRelCard targeter)
    {
        if(check != parent.attachedTo)
        {
            return true;
        }
        if(GameModel.CheckCanUseHidden(check) == false)
        {
            return true;
        }
        return false;
    }
}
