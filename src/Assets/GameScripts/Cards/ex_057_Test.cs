/*
 * Tests card 57 of the Prophecies set against a side 1 ally by counting the ally's attack targets
 * across turns. After the first cast the ally has 2 targets. The second cast costs the hero one
 * shadowEnergy, after which the ally has 1 target on the next turn and 2 again two turns later.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class ex057_Test : TestCase {
    private QuasaRelCard testCard;
    
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(57, CardSet.Prophecies);
	}

	public override void TearDown() {}
	
	[Test]
	public void TestHidden()
	{
        QuasaRelCard hero = new QuasaRelCard(1, 0);
        GameModel.SetHero(hero);
        QuasaRelCard enemyHero = new QuasaRelCard(1, 1);
        GameModel.SetHero(enemyHero);
        QuasaRelCard ally = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally);

        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);

        Assert.AreEqual(1, GameModel.AlliesCount());

        GameModel.EndTurn();
        List<QuasaRelCard> targets = GameModel.GetAttackTargets(ally);
        Assert.AreEqual(2, targets.Count);
        GameModel.EndTurn();

        // Read before the second cast so the expected drop of exactly one can be checked.
        int origShadowEnergy = hero.shadowEnergy;
        GameModel.Cast(testCard);
        Assert.AreEqual(origShadowEnergy - 1, hero.shadowEnergy);

        GameModel.EndTurn();
        targets = GameModel.GetAttackTargets(ally);
        Assert.AreEqual(1, targets.Count);
        GameModel.EndTurn();
        GameModel.EndTurn();

        targets = GameModel.GetAttackTargets(ally);
        Assert.AreEqual(2, targets.Count);
    }
}
