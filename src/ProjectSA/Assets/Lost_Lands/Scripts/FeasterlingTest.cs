/*
 * Tests card 19 of the Lands set against two heroes. A first cast leaves its attack at 1 and
 * card1's health at 30. A second cast after MakeReadied gives attack 3 and drops card1 to 28.
 * EndTurn restores attack 1, but the damage remains.
 */
using System.Linq;

public class Feasterling_Test : SharpUnit.TestCase {
    QuasaRelCard testCard;

    /// <summary>
    /// A fresh GameModel.model for each test keeps hand, heroes and health from carrying over
    /// between tests.
    /// </summary>
    public override void SetUp() {
        GameModel.model = new GameModel();
		
        testCard = new QuasaRelCard(19, CardSet.Lands, 0);
    }

    public override void TearDown() {
    }

    [SharpUnit.Test]
    public void TestAbility() {
        QuasaRelCard card1 = new QuasaRelCard(1, 0);
        QuasaRelCard card2 = new QuasaRelCard(1, 1);
        GameModel.SetHero(card1);
        GameModel.SetHero(card2);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
		SharpUnit.Assert.AreEqual(1, testCard.attack);
		SharpUnit.Assert.AreEqual(30, card1.curHealth);		
		// Without readying, the second Cast would not act on the same card, so the step to attack
		// 3 and health 28 depends on this call.
		testCard.MakeReadied();
		GameModel.Cast(testCard);
		
		SharpUnit.Assert.AreEqual(3, testCard.attack);
		SharpUnit.Assert.AreEqual(28, card1.curHealth);
		GameModel.EndTurn();
		
		SharpUnit.Assert.AreEqual(1, testCard.attack);
		SharpUnit.Assert.AreEqual(28, card1.curHealth);
    }

}
