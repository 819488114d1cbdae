/*
 * Tests the card numbered 128 for side 0. The asserts show it sets each friendly ally's current
 * health to 1, and while it stays in play each 124 card gains 2 attack. Later tests remove it in
 * several ways: the ability of the Fates hero 201, card 138, and card 144. In each case they
 * expect a card numbered 49 to go from 1 back to 4 health. The last test casts the Prophecies card
 * 130 to move a Fates card numbered 128 from the deck into allies.
 */
using SharpUnit;

public class ShardOfPowerCard_Test : TestCase
{
    private QuasaRelCard testCard;
    public ShardOfPowerCard_Test() : base() {}

    private static int CARD_NUMBER = 128;
    
    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }
    
    public override void TearDown() {}
    
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }
    
    [Test]
    public void TestOnCast()
    {
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));
        GameModel.AddAlly(new QuasaRelCard(21, 0));

        // seel is cast on ally 0 before the shard and on ally 1 after it. Each cast is followed by
        // Update(2) on its target before health is read.
        QuasaRelCard seel = new QuasaRelCard(129, 0);
        seel.SetTarget(GameModel.GetAlly(0));
        seel.OnCast();
        GameModel.GetAlly(0).Update(2);

        // Allies 1 and 3 take 1 and 2 damage beforehand, yet all four allies read 1 health after
        // the cast, so prior damage does not change the result.
        GameModel.GetAlly(1).Damage(1);
        GameModel.GetAlly(3).Damage(2);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(1, GameModel.GetAlly(0).curHealth);
        Assert.AreEqual(1, GameModel.GetAlly(1).curHealth);
        Assert.AreEqual(1, GameModel.GetAlly(2).curHealth);
        Assert.AreEqual(1, GameModel.GetAlly(3).curHealth);

        seel.SetTarget(GameModel.GetAlly(1));
        seel.OnCast();
        GameModel.GetAlly(1).Update(2);
        // With the shard in play, a second seel cast on ally 1 still leaves it at 1 health.
        Assert.AreEqual(1, GameModel.GetAlly(1).curHealth);
    }

    [Test]
    public void TestShardWithSparks ()
    {
        // add 2 sparks
        QuasaRelCard spark0 = new QuasaRelCard (124, 0);
        GameModel.AddAlly (spark0);
        Assert.AreEqual (1, spark0.attack);
        Assert.AreEqual (1, spark0.curHealth);
        QuasaRelCard spark1 = new QuasaRelCard (124, 0);
        GameModel.AddAlly (spark1);
        Assert.AreEqual (2, spark0.attack);
        Assert.AreEqual (2, spark0.curHealth);
        Assert.AreEqual (2, spark1.attack);
        Assert.AreEqual (2, spark1.curHealth);
        
        // add shard
        GameModel.AddHand (testCard);
        GameModel.Cast (testCard);
        // Both sparks go from 2/2 to 4/1: attack is 2 + 2 and health is set to 1.
        GameModel.Update (5);
        Assert.AreEqual(4, spark0.attack);
        Assert.AreEqual(1, spark0.curHealth);
        Assert.AreEqual(4, spark1.attack);
        Assert.AreEqual(1, spark1.curHealth);
        
        // add a third spark
        QuasaRelCard spark2 = new QuasaRelCard (124, 0);
        // A third spark raises the copy count to 3, so attack becomes 3 + 2 = 5 and health stays
        // 1.
        GameModel.AddAlly (spark2);
        Assert.AreEqual(5, spark0.attack);
        Assert.AreEqual(1, spark0.curHealth);
        Assert.AreEqual(5, spark1.attack);
        Assert.AreEqual(1, spark1.curHealth);
        Assert.AreEqual(5, spark2.attack);
        Assert.AreEqual(1, spark2.curHealth);
        
        // remove sparks
        spark2.Damage(99);
        // Damage(99) plus GameModel.Update removes spark2, and attack falls back to 2 + 2 = 4.
        GameModel.Update(2);
        
        Assert.AreEqual(4, spark0.attack);
        Assert.AreEqual(1, spark0.curHealth);
        Assert.AreEqual(4, spark1.attack);
        Assert.AreEqual(1, spark1.curHealth);
        
        // remove card
        testCard.Damage(99);
        // After the shard itself is destroyed, both sparks return to the plain 2/2 that two copies
        // give.
        GameModel.Update(5);
        
        Assert.AreEqual(2, spark0.attack);
        Assert.AreEqual(2, spark0.curHealth);
        Assert.AreEqual(2, spark1.attack);
        Assert.AreEqual(2, spark1.curHealth);
    }
    

    [Test]
    public void TestWithBadWolf()
    {
        // Card 49 still reads 1 health after two EndTurn calls, so the shard's effect lasts
        // through a full round.
        QuasaRelCard sparky = new QuasaRelCard(49, 0);
        GameModel.AddHand(sparky);
        GameModel.Cast(sparky);
        
        GameModel.AddHand (testCard);
        GameModel.Cast (testCard);
        Assert.AreEqual(1, sparky.curHealth);
        
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(1, sparky.curHealth);

    }
    
    [Test]
    public void TestWithLoest ()
    {
        // Fates hero 201 is given 10 shadow energy before its ability is used on the shard. The
        // second SetHero call installs the side-1 hero.
        QuasaRelCard hero = new QuasaRelCard(201, CardSet.Fates, 0);
        GameModel.SetHero(hero);
        GameModel.SetHero(new QuasaRelCard(1, 1));
        hero.SetShadowEnergy(10);
        
        QuasaRelCard sparky = new QuasaRelCard(49, 0);
        GameModel.AddHand(sparky);
        GameModel.Cast(sparky);
        
        GameModel.AddHand (testCard);
        GameModel.Cast (testCard);
        Assert.AreEqual(1, sparky.curHealth);
        
        // The hero is cast, then targeted and its ability used. After RefreshStatus the shard is
        // in the removed zone and sparky reads 4 health.
        GameModel.Cast (hero);
        hero.SetTarget (testCard);
        hero.OnUseAbility ();
        
        GameModel.RefreshStatus();

        Assert.True(GameModel.RemovedContains(testCard));
        Assert.AreEqual(4, sparky.curHealth);
    }
    
    [Test]
    public void TestWithShrine()
    {
        QuasaRelCard hero = new QuasaRelCard(201, CardSet.Fates, 0);
        GameModel.SetHero(hero);
        GameModel.SetHero(new QuasaRelCard(1, 1));

        QuasaRelCard sparky = new QuasaRelCard(49, 0);
        GameModel.AddHand(sparky);
        GameModel.Cast(sparky);
        
        GameModel.AddHand (testCard);
        GameModel.Cast (testCard);
        Assert.AreEqual(1, sparky.curHealth);
        
        // Card 138 aimed at the shard returns it to hand, and sparky goes from 1 back to 4 health.
        QuasaRelCard shrine = new QuasaRelCard(138, 0);
        GameModel.AddHand (shrine);
        GameModel.Cast (shrine);
        shrine.SetTarget (testCard);
        shrine.OnCast ();
        
        Assert.True(GameModel.HandContains(testCard));
        Assert.AreEqual(4, sparky.curHealth);
    }
    
    [Test]
    public void TestWithShrineStolenShard()
    {
        // The shard is built for side 1, but ownerSide is set to 0 and it is cast from side 0's
        // hand. Card 138 still returns it to hand, and sparky regains 4 health.
        QuasaRelCard shard = new QuasaRelCard(128, 1);
        shard.ownerSide = 0;
        GameModel.AddHand(shard);
        
        QuasaRelCard hero = new QuasaRelCard(201, CardSet.Fates, 0);
        GameModel.SetHero(hero);
        GameModel.SetHero(new QuasaRelCard(1, 1));
        
        QuasaRelCard sparky = new QuasaRelCard(49, 0);
        GameModel.AddHand(sparky);
        GameModel.Cast(sparky);
        
        GameModel.AddHand (shard);
        GameModel.Cast (shard);
        Assert.AreEqual(1, sparky.curHealth);
        
        QuasaRelCard shrine = new QuasaRelCard(138, 0);
        GameModel.AddHand (shrine);
        GameModel.Cast (shrine);
        shrine.SetTarget (shard);
        shrine.OnCast ();
        
        Assert.True(GameModel.HandContains(shard));
        Assert.AreEqual(4, sparky.curHealth);
    }

    [Test]
    public void TestWithShriek()
    {
        QuasaRelCard hero = new QuasaRelCard(201, CardSet.Fates, 0);
        GameModel.SetHero(hero);
        GameModel.SetHero(new QuasaRelCard(1, 1));

        QuasaRelCard sparky = new QuasaRelCard(49, 0);
        GameModel.AddHand(sparky);
        GameModel.Cast(sparky);
        
        GameModel.AddResource (new QuasaRelCard (21, 0));
        
        GameModel.AddHand (testCard);
        GameModel.Cast (testCard);
        Assert.AreEqual(1, sparky.curHealth);
        
        // Card 144 aimed at the shard sends it to the graveyard, after which sparky reads 4
        // health.
        QuasaRelCard shriek = new QuasaRelCard(144, 0);
        GameModel.AddHand (shriek);
        GameModel.Cast (shriek);
        shriek.SetTarget (testCard);
        shriek.OnCast ();
        
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(4, sparky.curHealth);
    }

    [Test]
    public void TestWithReactory()
    {
        //add shard
        GameModel.AddHand (testCard);
        GameModel.Cast (testCard);
        
        // reactory test
        QuasaRelCard card = new QuasaRelCard (128, CardSet.Fates, 0);
        GameModel.AddDeck (card);
        GameModel.AddDeck (new QuasaRelCard (21, 1));
        // DeckCount reads 1 after two AddDeck calls, so the side-1 card is not counted in it.
        Assert.AreEqual (1, GameModel.DeckCount ());
        
        // cast reactory
        QuasaRelCard reactory = new QuasaRelCard (130, CardSet.Prophecies, 0);
        GameModel.AddHand (reactory);
        GameModel.Cast (reactory);
        // Cast is called twice on card 130. Afterward the deck is empty and the Fates card is
        // among the allies.
        GameModel.Cast (reactory);
        Assert.AreEqual (0, GameModel.DeckCount ());
        
        Assert.True (GameModel.AlliesContains (card));
    }
    
}
