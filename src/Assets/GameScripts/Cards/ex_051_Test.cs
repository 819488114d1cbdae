/*
 * Tests card 51 of the Prophecies set through the static GameModel: each test builds heroes, deck,
 * hand and items, switches or ends turns, casts cards and asserts on hand, item and exhaustion
 * state. SetUp replaces GameModel.model before every test, so no state carries over between tests.
 * The card under test is created in SetUp, and each test puts it into play itself, as an item or
 * by casting it.
 */
using UnityEngine;
using SharpUnit;

public class ex051_Test : TestCase {
    private QuasaRelCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(51, CardSet.Prophecies);
	}
    
	public override void TearDown() {}
	
	
	[Test]
	public void TestAbility()
    {
        QuasaRelCard hero = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(3, 1);
        GameModel.SetHero(enemyHero);
        QuasaRelCard spell = new QuasaRelCard(21, 1);
        // The two spells differ only in castCost, 4 against 5, so the asserts after each cast show
        // how that cost decides the outcome.
        spell.castCost = 4;
        QuasaRelCard spell2 = new QuasaRelCard(21, 1);
        spell2.castCost = 5;
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddItem(testCard);

        Assert.AreEqual(1, GameModel.ItemsCount());
        GameModel.SetCurSide(1);
        GameModel.AddHand(spell);
        GameModel.Cast(spell);
        Assert.AreEqual(0, GameModel.HandCount());
        GameModel.AddHand(spell2);
        GameModel.Cast(spell2);
        // Unlike the cost-4 spell, the cost-5 spell is expected to stay in hand after Cast.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(spell2));
        Assert.AreEqual(0, GameModel.EnemyItemsCount());
        Assert.AreEqual(1, GameModel.EnemyHandCount());
        Assert.False(spell2.summonedAlready);
    }
    
	[Test]
	public void TestWithPortal()
    {
        GameModel.SetHero(new QuasaRelCard(1, 0));
        GameModel.SetHero(new QuasaRelCard(1, 1));
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.EndTurn();
        QuasaRelCard item = new QuasaRelCard(77, 1);
        GameModel.AddItem(item);
        QuasaRelCard spell = new QuasaRelCard(28, CardSet.Prophecies, 1);
        
        GameModel.AddHand(spell);
        GameModel.Cast(spell);
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(spell));
        GameModel.Cast(spell);
        Assert.False(spell.isEffectivelyExhausted());
    }
}
