/*
 * Exercises the Prophecies card built with id 16 on a fresh GameModel per test. One test casts it
 * on a graveyard card and checks that its attack and health gain and the graveyard removal happen
 * together. The other counts its targets before and after allies join play.
 */
using UnityEngine;

public class ex016_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex016_Test() {
	}

	public override void SetUp() {
		// A new static model per test keeps hands, graveyards and allies from one test out of the
		// next.
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(16, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}


	[SharpUnit.Test]
	public void TestIncreaseAttackAndHealth() {
		GameModel.AddHand(testCard);
		int prevAttack = testCard.attack;
		int prevHealth = testCard.curHealth;
		QuasaRelCard graveyardCard = new QuasaRelCard(21, 0);
		GameModel.AddGraveyard(graveyardCard);
		GameModel.Cast(testCard);
		// Cast comes first, then SetTarget, then a direct OnCast call, so the effect resolves
		// against the graveyard card that was just set.
		testCard.SetTarget(graveyardCard);
		testCard.OnCast();
		SharpUnit.Assert.AreEqual(prevAttack + 1, testCard.attack);
		SharpUnit.Assert.AreEqual(prevHealth + 1, testCard.curHealth);
		SharpUnit.Assert.False(GameModel.GraveyardContains(graveyardCard));
	}

	[SharpUnit.Test]
	public void TestWithProtector() {
		GameModel.AddHand(testCard);
		QuasaRelCard allyCard = new QuasaRelCard(21, 1);
		GameModel.AddGraveyard(allyCard);
		SharpUnit.Assert.AreEqual(1, testCard.GetTargets().Count);
		QuasaRelCard protectorCard = new QuasaRelCard(40, 0);
		GameModel.AddAlly(protectorCard);
		QuasaRelCard enemyAllyCard = new QuasaRelCard(40, 1);
		GameModel.AddAlly(enemyAllyCard);
		// The count is still 1 after the two id-40 allies enter play on each side, so they neither
		// add nor remove targets.
		SharpUnit.Assert.AreEqual(1, testCard.GetTargets().Count);
	}


}
