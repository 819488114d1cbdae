/*
 * Checks that card 190's attack rises only after certain casts and that the gain lasts past the
 * end of the turn.
 */
using UnityEngine;
using SharpUnit;

public class sf190_Test: TestCase {

    private QuasaRelCard testCard;

    public sf190_Test(){
    }

    public override void SetUp() {
        GameModel.model = new GameModel();
		testCard = new QuasaRelCard(190, CardSet.Fates, 0 );

    }

    public override void TearDown() {
    }

    [Test]
    public void TestAbility() {
        GameModel.SetHero(new QuasaRelCard(1, 0));
		GameModel.AddItem(testCard);
		int origAttack = testCard.attack;
		QuasaRelCard boneRogue = new QuasaRelCard(21, 0);
		GameModel.AddHand(boneRogue);
		GameModel.Cast(boneRogue);
		// Casting card 21 must not change the attack.
		Assert.AreEqual(origAttack, testCard.attack);

		QuasaRelCard stoneCrusader = new QuasaRelCard(13, CardSet.Prophecies, 0);
		GameModel.AddHand(stoneCrusader);
		GameModel.Cast(stoneCrusader);

		// Card 13 from the Prophecies set raises the attack by exactly one.
		Assert.AreEqual(origAttack + 1, testCard.attack);

		GameModel.EndTurn();
		// The attack is still raised after EndTurn, so the gain is not reset with the turn.
		Assert.AreEqual(origAttack + 1, testCard.attack);
    }

}
