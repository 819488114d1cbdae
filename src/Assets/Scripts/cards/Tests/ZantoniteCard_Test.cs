/*
 * Tests Zantonite's shard immunity, its artifact-destroying ability, and how it fares against a
 * shard followed by the Morbid Acolyte's ability.
 */
using SharpUnit;

public class ZantoniteCard_Test : SharpUnit.TestCase
{
    private QuasaRelCard testCard;

    public ZantoniteCard_Test()
        : base()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(96, CardSet.Prophecies, 0);
    }

    public override void TearDown()
    {
    }

    [SharpUnit.Test]
    public void TestImmuneToShard()
    {
        QuasaRelCard ally = new QuasaRelCard(44, 0);
        QuasaRelCard ally2 = new QuasaRelCard(47, 0);
		
        GameModel.AddAlly(ally);
        GameModel.AddAlly(ally2);

        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);
        
        // Starting values are saved so the asserts can express the shard's effect as differences.
        int allyAttack = ally.attack;
        int ally2Attack = ally2.attack;
        int testCardAttack = testCard.attack;
        int testCardHealth = testCard.curHealth;

        QuasaRelCard shard = new QuasaRelCard(128, 0);
        GameModel.AddHand(shard);
        GameModel.Cast(shard);

        ally.Update(5.0f);
        ally2.Update(5.0f);
        testCard.Update(5.0f);

        Assert.AreEqual(allyAttack + 2, ally.attack);
        Assert.AreEqual(ally2Attack + 2, ally2.attack);
        Assert.AreEqual(testCardAttack + 2, testCard.attack);

        Assert.AreEqual(1, ally.curHealth);
        Assert.AreEqual(1, ally2.curHealth);
        // The other allies are expected at 1 health while Zantonite's health is unchanged, so the
        // damage was skipped but the +2 attack still applied.
        Assert.AreEqual(testCardHealth, testCard.curHealth);

        QuasaRelCard damagingShard = new QuasaRelCard(129, 0);
        GameModel.AddHand(damagingShard);
        GameModel.Cast(damagingShard);
        damagingShard.SetTarget(testCard);

        damagingShard.OnCast();

        // The targeted damaging shard is expected to leave health 5 higher, not lower.
        Assert.AreEqual(testCardHealth + 5, testCard.curHealth);
    }

    [SharpUnit.Test]
    public void TestDestroyArtifact()
    {
        QuasaRelCard artifact = new QuasaRelCard(90, 0);
        GameModel.AddItem(artifact);
        
        GameModel.SetCurSide(0);
        GameModel.AddAlly(testCard);

        int testCardAttack = testCard.baseAttack;
        // Set below Init's max health of 4, so the +1 gain shows as 3.
        testCard.curHealth = 2;

        testCard.SetTarget(artifact);
        testCard.OnUseAbility();

        // Update runs before the graveyard assert, which expects the artifact to be destroyed by
        // the 99 damage.
        testCard.Update(5.0f);

        Assert.True(GameModel.GraveyardContains(artifact));
        Assert.AreEqual(testCardAttack + 1, testCard.baseAttack);
        Assert.AreEqual(3, testCard.curHealth);
    }

    [SharpUnit.Test]
    public void TestWithShardAndMorbidAcolyte()
    {
        GameModel.AddAlly(testCard);

        int testCardAttack = testCard.attack;
        int testCardHealth = testCard.curHealth;

        QuasaRelCard shard = new QuasaRelCard(128, 0);
        GameModel.AddHand(shard);
        GameModel.Cast(shard);

        testCard.Update(5.0f);

        Assert.AreEqual(testCardAttack + 2, testCard.attack);
        Assert.AreEqual(testCardHealth, testCard.curHealth);

        // The acolyte is built with 1 as its last argument, and its ability is aimed at Zantonite,
        // which the assert expects to leave at 1 health despite the shard immunity.
        QuasaRelCard acolyte = new QuasaRelCard(24, CardSet.Prophecies, 1);
        GameModel.AddAlly(acolyte);
        GameModel.Cast(acolyte);
        acolyte.SetTarget(testCard);
        acolyte.OnUseAbility();

        Assert.AreEqual(1, testCard.curHealth);
    }
}
