/*
 * Tests that copies of the card built from number 40 weaken each other. Alone it has 5 attack and
 * 6 health, and with a second copy on side 0 both drop to 3 and 4. Once the second copy dies, the
 * first returns to 5 and 6.
 */
using UnityEngine;
using SharpUnit;

public class StalwartBattleguard_Test : TestCase {

	private QuasaRelCard testCard;

	public StalwartBattleguard_Test () {}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(40, CardSet.Prophecies, 0);
	}

	public override void TearDown () {}

	[Test]
	public void TestUse () {
		QuasaRelCard target = new QuasaRelCard(47, 1);
		QuasaRelCard target2 = new QuasaRelCard(44, 1);
		GameModel.AddAlly(target);
		GameModel.AddAlly(target2);

		GameModel.AddAlly(testCard);

		GameModel.SetCurSide(0);

		// Only side-0 allies count here; the two side-1 targets added first are not included.
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.AreEqual(5, testCard.attack);
		Assert.AreEqual(6, testCard.curHealth);

		QuasaRelCard testCard2 = new QuasaRelCard(40, CardSet.Prophecies, 0);

		GameModel.AddAlly(testCard2);

		Assert.AreEqual(2, GameModel.AlliesCount());
		Assert.AreEqual(3, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);
		Assert.AreEqual(3, testCard2.attack);
		Assert.AreEqual(4, testCard2.curHealth);

		GameModel.EndTurn();

		// bloodyAura is applied directly with SetTarget and OnCast; after the next EndTurn,
		// testCard2 is in the graveyard and bloodyAura is the first enemy graveyard card.
		QuasaRelCard bloodyAura = new QuasaRelCard(71, 1);
		bloodyAura.SetTarget(testCard2);
		bloodyAura.OnCast();
		testCard2.Update(5);

		GameModel.EndTurn();

		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(GameModel.GraveyardContains(testCard2));
		Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
		Assert.AreEqual(bloodyAura.cardNumber, GameModel.GetEnemyGraveyard(0).cardNumber);

		Assert.AreEqual(5, testCard.attack);
		Assert.AreEqual(6, testCard.curHealth);
	}
}
