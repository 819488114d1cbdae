/*
 * Checks card 86, IntoTheForestCard, by reading side 1's attack targets at three points: before
 * the cast, while the card is attached to side 0's hero, and after EndTurn, when the hero is
 * targetable again.
 */
using UnityEngine;
using System.Collections.Generic;

using SharpUnit;

public class se086_Test : TestCase
{
	private QuasaRelCard testCard;
    
    static int CARD_NUMBER = 86;
    public se086_Test()
    {
    }

	//called before every test
    public override void SetUp()
    {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
    }

	//called after every test
    public override void TearDown()
    {
    }

	//simple test to make sure test framework works
	[Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
    public void TestUse()
    {
        QuasaRelCard hero1 = new QuasaRelCard(3, 0);
        GameModel.SetHero(hero1);
        QuasaRelCard ally1 = new QuasaRelCard(26, 0);
        GameModel.AddAlly(ally1);

        QuasaRelCard hero2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(hero2);
        QuasaRelCard ally2 = new QuasaRelCard(21, 1);
        GameModel.AddAlly(ally2);

		GameModel.SetCurSide(1);
		List<QuasaRelCard> targets = GameModel.GetAttackTargets();
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == hero1);
		Assert.True(targets[1] == ally1);

		// OnCast attaches the card to GetHero() rather than to the target set below, so side 0 is
		// made current first.
		GameModel.SetCurSide(0);
		
		testCard.SetTarget(hero1);
		testCard.OnCast();
		
		GameModel.SetCurSide(1);
		List<QuasaRelCard> targets2 = GameModel.GetAttackTargets();
		// CanBeTargeted returns false for the hero the card is attached to unless
		// CheckCanUseHidden allows it, so only ally1 remains.
		Assert.AreEqual(1, targets2.Count);
		Assert.True(targets2[0] == ally1);
		
		QuasaRelCard overload = new QuasaRelCard(71, 1);

		// Card 71, built for side 1, also sees a single target, and hero1 is not among them.
		Assert.AreEqual(1, overload.GetTargets().Count);
		Assert.False(overload.GetTargets().Contains(hero1));
		
		GameModel.EndTurn();
		GameModel.SetCurSide(1);
		List<QuasaRelCard> targets3 = GameModel.GetAttackTargets();
		// After EndTurn, both original targets are back in the same order.
		Assert.AreEqual(2, targets3.Count);
		Assert.True(targets3[0] == hero1);
		Assert.True(targets3[1] == ally1);
    }
}
