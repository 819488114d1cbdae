/*
 * Tests card 52 of the Prophecies set: after it is cast, side 1 casts a cost-2 card and then a
 * cost-4 card. The ally count is expected to stay 0 after the first cast and reach 1 after the
 * second.
 */
using UnityEngine;
using SharpUnit;

public class ex052_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(52, CardSet.Prophecies);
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
        spell.castCost = 4;
        QuasaRelCard spell2 = new QuasaRelCard(21, 1);
        // Cost 2 here against 4 for spell is the only difference between the two cards, so the two
        // AlliesCount asserts turn on castCost.
        spell2.castCost = 2;
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddDeck(new QuasaRelCard(21, 0));
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        GameModel.SetCurSide(1);
        GameModel.AddHand(spell2);
        GameModel.Cast(spell2);
        Assert.AreEqual(0, GameModel.AlliesCount());
        GameModel.AddHand(spell);
        GameModel.Cast(spell);
        Assert.AreEqual(1, GameModel.AlliesCount());
    }
}
