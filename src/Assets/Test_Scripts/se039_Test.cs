/*
 * Tests card 39 against a fresh GameModel. When another side-0 ally takes lethal damage while card
 * 39 is on the board, the tests expect card 39 to go to the graveyard instead. The damaged ally is
 * expected to stay in play with +2 attack and +2 health, and to be exhausted. Each test builds the
 * board through GameModel's static calls and deals the damage. It then updates both cards for a
 * few seconds so the pending damage and removal resolve before the asserts.
 */
using UnityEngine;
using SharpUnit;

public class se039_Test : SharpUnit.TestCase {

    QuasaRelCard testCard;
    /// <summary>
    /// TestSetup checks that a card built with this number reports the same number back.
    /// </summary>
    static int CARD_NUMBER = 39;

    public override void SetUp() {
        // GameModel keeps its state in a static model. A new one is assigned before each test so
        // boards, graveyards and turns do not leak from one test into the next.
        GameModel.model = new GameModel();
        // The second argument 0 puts card 39 on the same side as the allies each test adds with a
        // 0.
        this.testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {

    }

    [SharpUnit.Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [SharpUnit.Test]
    public void TestAllyKilled()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard card = new QuasaRelCard(21, 0);
        GameModel.AddAlly(card);
        // Attack and health are read before the lethal hit so that the +2 gains can be checked as
        // differences from these values.
        int attack = card.attack;
        int health = card.curHealth;
        // 99 is far above the ally's health, so without card 39 this hit would destroy the ally.
        card.Damage(99);
        // Both cards are updated for 3 seconds so the pending damage resolves on the ally and card
        // 39's move to the graveyard completes.
        card.Update(3.0f);
        testCard.Update(3.0f);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(card));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(attack + 2, card.attack);
        Assert.AreEqual(health + 2, card.curHealth);
        // Besides the stat gains, the rescued ally is expected to be unable to act this turn.
        Assert.True(card.isEffectivelyExhausted());
    }

    [SharpUnit.Test]
    public void TestTidalWave()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard card = new QuasaRelCard(21, 0);
        GameModel.AddAlly(card);
        QuasaRelCard tidalWave = new QuasaRelCard(93, 0);
        GameModel.AddHand(tidalWave);
        // The spell goes through GameModel.Cast from the hand. In this case card 39 is expected to
        // save nothing, and both allies end in the graveyard.
        GameModel.Cast(tidalWave);
        card.Update(8.0f);
        testCard.Update(8.0f);
        Assert.AreEqual(0, GameModel.AlliesCount());
        Assert.True(GameModel.GraveyardContains(card));
        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [SharpUnit.Test]
    public void BringBackTwice()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard card = new QuasaRelCard(21, 0);
        GameModel.AddAlly(card);
        int attack = card.attack;
        int health = card.curHealth;
        card.Damage(99);
        card.Update(3.0f);
        testCard.Update(3.0f);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(card));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(attack + 2, card.attack);
        Assert.AreEqual(health + 2, card.curHealth);

        // Card 39 is taken back out of the graveyard and put into play again, to check that the
        // effect fires a second time.
        GameModel.RemoveGraveyard(testCard, false);
        GameModel.AddAlly(testCard);
        card.Damage(99);
        card.Update(3.0f);
        testCard.Update(3.0f);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(card));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));
        // The gains do not stack. After the second rescue the ally is still only 2 above its first
        // reading, for example attack a becomes a+2, not a+4.
        Assert.AreEqual(attack + 2, card.attack);
        Assert.AreEqual(health + 2, card.curHealth);
    }

    [SharpUnit.Test]
    public void TestWithAldon()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard card = new QuasaRelCard(30, 0);
        GameModel.AddAlly(card);
        int attack = card.attack;
        int health = card.curHealth;
        QuasaRelCard aldon = new QuasaRelCard(32, 0);
        GameModel.AddAlly(aldon);
        // Card 32 on the board raises card 30's attack by 1 before the rescue happens.
        Assert.AreEqual(attack + 1, card.attack);
        card.Damage(99);
        card.Update(3.0f);
        testCard.Update(3.0f);
        // Two allies remain, card 30 and card 32. The +1 from card 32 and the +2 from the rescue
        // add up to attack+3.
        Assert.AreEqual(2, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(card));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(attack + 2 + 1, card.attack);
        Assert.AreEqual(health + 2, card.curHealth);
    }

    [SharpUnit.Test]
    public void TestOnEnemysTurn()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard card = new QuasaRelCard(21, 0);
        GameModel.AddAlly(card);
        int attack = card.attack;
        int health = card.curHealth;
        // The lethal hit lands during the other side's turn, and the turn is ended again before
        // the asserts. The rescue is expected no matter whose turn it is.
        GameModel.EndTurn();
        card.Damage(99);
        card.Update(3.0f);
        testCard.Update(3.0f);
        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(card));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.AreEqual(attack + 2, card.attack);
        Assert.AreEqual(health + 2, card.curHealth);
        Assert.True(card.isEffectivelyExhausted());
    }

    [SharpUnit.Test]
    public void TestEPwithDevotedKnight()
    {
        GameModel.AddAlly(testCard);
        // This constructor also takes a CardSet, so card 95 comes from the Fates set rather than
        // the default one.
        QuasaRelCard card = new QuasaRelCard(95, CardSet.Fates, 0);
        GameModel.AddAlly(card);
        card.Damage(99);
        card.Update(3.0f);
        testCard.Update(3.0f);
        card.Update(3.0f);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(card));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [SharpUnit.Test]
    public void TestEPwithPhoenixUrigon()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard card = new QuasaRelCard(80, CardSet.Fates, 0);
        GameModel.AddAlly(card);
        card.Damage(99);
        card.Update(3.0f);
        testCard.Update(3.0f);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.AlliesContains(card));
        Assert.False(GameModel.AlliesContains(testCard));
        Assert.True(GameModel.GraveyardContains(testCard));
    }

    [SharpUnit.Test]
    public void TestWithHolyShield()
    {
        GameModel.AddAlly(testCard);
        QuasaRelCard card = new QuasaRelCard(21, 0);
        GameModel.AddAlly(card);
        Assert.AreEqual(2, GameModel.AlliesCount());
        QuasaRelCard effect = new QuasaRelCard(97, 0);
        // Card 97 is applied directly through SetTarget and OnCast, without GameModel.Cast. It is
        // expected to make card 39 impossible to damage.
        effect.SetTarget(testCard);
        effect.OnCast();
        Assert.False(testCard.CanBeDamaged());

        // With card 39 protected, the ally is expected to die normally: it ends in the graveyard,
        // and card 39 is the one ally left.
        card.Damage(99);
        card.Update(2.0f);

        Assert.True(GameModel.GraveyardContains(card));
        Assert.AreEqual(1, GameModel.AlliesCount());
    }
}
