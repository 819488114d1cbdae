/*
 * Tests when card 47 of the Fates set counts as exhausted. It is exhausted after its first cast,
 * and after a cast at an item while an enemy ally is in play. It is not exhausted once that ally
 * is moved back to hand. It is exhausted again after attacking the enemy hero directly, and not
 * after a later cast at the item.
 */
using SharpUnit;
using UnityEngine;

public class sf047_Test : TestCase
{
    private QuasaRelCard testCard;

    public sf047_Test()
        : base()
    {
        // no-op
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();

        testCard = new QuasaRelCard(47, CardSet.Fates, 0);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
        // no-op
    }

    [Test]
    public void TestAbility()
    {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));

        GameModel.Cast(testCard);
        testCard.OnCast();
        Assert.True(testCard.isEffectivelyExhausted());
        GameModel.AddHand(testCard);

        QuasaRelCard ally = new QuasaRelCard(5, CardSet.Prophecies, 1);
        GameModel.AddAlly(ally);
        QuasaRelCard bond = new QuasaRelCard(181, CardSet.Fates, 0);
        GameModel.AddItem(bond);
        
        GameModel.Cast(testCard);
        testCard.SetTarget(bond);
        testCard.OnCast();

        Assert.True(testCard.isEffectivelyExhausted());
        Assert.True(GameModel.GraveyardContains(bond));
        
        // Moving the ally back to hand is the only step between the previous assert and the next
        // one, and the exhausted state clears.
        GameModel.AddHand(ally);
        Assert.False(testCard.isEffectivelyExhausted());

        GameModel.Attack(testCard, GameModel.GetEnemyHero());
        Assert.True(testCard.isEffectivelyExhausted());
        Assert.True(testCard.attackedDirectlyThisTurn);

        GameModel.AddHand(testCard);
        GameModel.AddItem(bond);
        GameModel.Cast(testCard);
        testCard.SetTarget(bond);
        testCard.OnCast();

        Assert.False(testCard.isEffectivelyExhausted());
    }
}
