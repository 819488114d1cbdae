/*
 * Checks when card 156 can be cast and what it can target, using three items with the costs noted
 * below. SetUp does not put the card in hand; the test calls CanCast, GetTargets and OnCast on it
 * directly.
 */
using System;
using SharpUnit;

public class DawnRaid_Test : TestCase {
	private QuasaRelCard testCard;

	public DawnRaid_Test() : base() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(156, CardSet.Fates, 0);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestAbility() {
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(enemyHero);

        // card here cost 4
        QuasaRelCard item1 = new QuasaRelCard(76, 0);
        // card here cost 1
        QuasaRelCard item2 = new QuasaRelCard(145, 1);
        // card here cost 5
        QuasaRelCard item3 = new QuasaRelCard(185, 0);
        Assert.False(testCard.CanCast());

        GameModel.AddItem(item3);
        // Item3 alone still leaves the card uncastable, so not every item counts.
        Assert.False(testCard.CanCast());

        GameModel.AddItem(item1);
        // Adding item1 is what makes the card castable.
        Assert.True(testCard.CanCast());  

        GameModel.AddItem(item2);
        Assert.True(testCard.CanCast());

        // Item2 is created with the same second argument as enemyHero, so the count sums both
        // sides: 2 + 1.
        Assert.AreEqual(3, GameModel.ItemsCount() + GameModel.EnemyItemsCount());
        // Only two of the three items are targets, and item3 is the one left out.
        Assert.AreEqual(2, testCard.GetTargets().Count);
        
        testCard.SetTarget(item2);
        testCard.OnCast();
        // Clearing the target after OnCast keeps the later GetTargets call from depending on it.
        testCard.SetTarget(null);

        // Removing item2 leaves item1 as the only target and two items in play.
        Assert.AreEqual(1, testCard.GetTargets().Count);
        Assert.AreEqual(2, GameModel.ItemsCount() + GameModel.EnemyItemsCount());
	}

}
