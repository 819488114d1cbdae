/*
 * Tests Fates card 58, which the tests expect back in its owner's hand after it dies, whether from
 * direct damage, an enemy attack or card 93 clearing the board. Other cases check it with six
 * cards already in hand and card 167 in play, after card 125 has taken it from side 1, and when
 * one extra ally changes how card 93 resolves.
 */
using SharpUnit;

public class sf058_Test : TestCase
{
    QuasaRelCard testCard;

    public sf058_Test()
    {
    }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new QuasaRelCard(58, CardSet.Fates);
        GameModel.AddHand(testCard);
    }

    public override void TearDown()
    {
    }

    [Test]
    public void TestKilled()
    {
        GameModel.Cast(testCard);
        // 99 damage is far past its health, so it dies; after Update the hand, emptied when it was
        // cast, should hold one card.
        testCard.Damage(99);
        
        GameModel.Update(5);
        Assert.AreEqual(1, GameModel.HandCount());
    }
    
    [Test]
    public void TestNoDefendOnKilled()
    {
        GameModel.Cast(testCard);
        QuasaRelCard enemy = new QuasaRelCard(21, 1);
        GameModel.AddAlly(enemy);
        // Left at 1 health so the enemy's attack is sure to kill it.
        testCard.SetHealth(1);
        Assert.AreEqual(1, testCard.curHealth);
        GameModel.SetCurSide(1);
        GameModel.Attack(enemy, testCard);
        GameModel.Update(5);
        Assert.AreEqual(1, GameModel.EnemyHandCount());
        // The attacker keeps full health, so the dying card strikes no blow back.
        Assert.AreEqual(enemy.maxHealth, enemy.curHealth);
    }

    [Test]
    public void TestAbilityWithWrathOfForest()
    {
        GameModel.SetHero(new QuasaRelCard(1));
        // A hero for each side is set before the board is built.
        GameModel.SetHero(new QuasaRelCard(1, 1));
        GameModel.Cast(testCard);
        QuasaRelCard test2 = new QuasaRelCard(167);
        GameModel.AddItem(test2);
        GameModel.AddHand(new QuasaRelCard(21));
        GameModel.AddHand(new QuasaRelCard(21));
        GameModel.AddHand(new QuasaRelCard(21));
        GameModel.AddHand(new QuasaRelCard(21));
        GameModel.AddHand(new QuasaRelCard(21));
        GameModel.AddHand(new QuasaRelCard(21));
        QuasaRelCard test = new QuasaRelCard(22);
        GameModel.AddDeck(test);
        // Six card-21s are in hand, since card 58 left the hand when it was cast.
        Assert.AreEqual(6, GameModel.HandCount());
        testCard.Damage(10);
        GameModel.Update(5);
        // 7 is the six plus card 58 back from death; card 22 stays out of the hand and nothing
        // reaches the graveyard.
        Assert.AreEqual(7, GameModel.HandCount());
        Assert.False(GameModel.HandContains(test));
        Assert.AreEqual(0, GameModel.GraveyardCount());
    }

    [Test]
    public void TestAbilityWithTidalWave1()
    {
        GameModel.SetHero(new QuasaRelCard(1));
        GameModel.SetHero(new QuasaRelCard(1, 1));
        GameModel.AddAlly(new QuasaRelCard(26, CardSet.Prophecies));
        GameModel.Cast(testCard);
        Assert.AreEqual(0, GameModel.HandCount());
        QuasaRelCard wave = new QuasaRelCard(93);
        GameModel.Cast(wave);
        wave.OnCast();
        GameModel.Update(20);
        // Card 93 has cleared the board, and card 58 is now the only card in hand.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(testCard));
        Assert.AreEqual(2, GameModel.GraveyardCount());
    }

    [Test]
    public void TestAbilityWithStolenDerkan()
    {
        GameModel.SetHero(new QuasaRelCard(1));
        GameModel.SetHero(new QuasaRelCard(1, 1));
        QuasaRelCard derkan = new QuasaRelCard(58, CardSet.Fates, 1);
        GameModel.AddDeck(derkan);
        QuasaRelCard con = new QuasaRelCard(125);
        GameModel.AddHand(con);
        GameModel.Cast(con);
        Assert.True(GameModel.HandContains(derkan));
        GameModel.Cast(derkan);
        // Only card 58 from SetUp remains in hand once the taken card is cast.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.AlliesContains(derkan));
        QuasaRelCard wave = new QuasaRelCard(93);
        GameModel.Cast(wave);
        wave.OnCast();
        GameModel.Update(20);
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(testCard));
        // The taken card goes back to side 1's hand rather than the caster's, and the enemy
        // graveyard stays empty.
        Assert.AreEqual(1, GameModel.EnemyHandCount());
        Assert.True(GameModel.EnemyHandContains(derkan));
        Assert.AreEqual(2, GameModel.GraveyardCount());
        Assert.AreEqual(0, GameModel.EnemyGraveyardCount());
    }

    [Test]
    public void TestAbilityWithTidalWave2()
    {
        GameModel.SetHero(new QuasaRelCard(1));
        GameModel.SetHero(new QuasaRelCard(1, 1));
        GameModel.AddAlly(new QuasaRelCard(26, CardSet.Prophecies));
        GameModel.Cast(testCard);
        GameModel.AddAlly(new QuasaRelCard(21));
        Assert.AreEqual(0, GameModel.HandCount());
        QuasaRelCard wave = new QuasaRelCard(93);
        GameModel.Cast(wave);
        wave.OnCast();
        GameModel.Update(20);
        // With card 21 also on the board, card 58 is not returned and the graveyard reaches 4
        // instead of 2.
        Assert.AreEqual(0, GameModel.HandCount());
        Assert.False(GameModel.HandContains(testCard));
        Assert.AreEqual(4, GameModel.GraveyardCount());
    }
}
