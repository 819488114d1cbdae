/*
 * Tests card 55 of the Prophecies set, which on cast is expected to leave one card attached to the
 * side 0 hero. TestDraw destroys two side 0 items and expects one card in side 0's hand per item,
 * with none for side 1, even though the deck holds cards of both sides. TestWithSnareTrap places
 * card 52 of the Prophecies set as an item, ends the turn, and expects an enemy ally cast to leave
 * no enemy hand card and no ally.
 */
using UnityEngine;
using SharpUnit;

public class ex055_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(55, CardSet.Prophecies);
	}
    
	public override void TearDown() {}
	
	[Test]
	public void TestDraw()
	{
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);

        // Setup ability
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 1));

        // Cast ability
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(1, hero.attachedCards.Count);

        // Destoy an item
        QuasaRelCard item = new QuasaRelCard(63, 0);
        GameModel.AddItem(item);
        item.Damage(99);
        // The first item also gets a 5-second Update after its damage, while the second one below
        // does not, and both are expected to add a card to hand.
        item.Update(5f);
        Assert.AreEqual(1, GameModel.HandCount());

        QuasaRelCard item2 = new QuasaRelCard(85, 0);
        GameModel.AddItem(item2);
        item2.Damage(99);
        Assert.AreEqual(2, GameModel.HandCount());
        // The deck's side 1 cards are expected not to reach side 1's hand.
        Assert.AreEqual(0, GameModel.EnemyHandCount());
    }
    
	[Test]
	public void TestWithSnareTrap()
	{
        // Setup heroes
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);

        // Setup ability
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 1));
        GameModel.AddDeck(new QuasaRelCard(21, 1));

        // Cast ability
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(1, hero.attachedCards.Count);

        QuasaRelCard snare = new QuasaRelCard(52, CardSet.Prophecies);
        GameModel.AddItem(snare);

        GameModel.EndTurn();

        QuasaRelCard allyEnemy = new QuasaRelCard(21, 1);
        GameModel.AddHand(allyEnemy);
        GameModel.Cast(allyEnemy);
        Assert.AreEqual(0, GameModel.EnemyHandCount());
        Assert.AreEqual(0, GameModel.AlliesCount());
    }
}
