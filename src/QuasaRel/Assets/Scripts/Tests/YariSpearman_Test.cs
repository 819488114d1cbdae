/*
 * Tests that copies of the card built from number 38 strengthen each other. Alone a copy has 1
 * attack and 4 health, and with a second copy both have 2 and 5. After one copy takes 5 damage,
 * the other drops back to 1 and 4.
 */
using UnityEngine;
using SharpUnit;

public class YariSpearman_Test : TestCase {

	private QuasaRelCard testCard;

	public YariSpearman_Test () {}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(38, CardSet.Prophecies, 0);
	}

	public override void TearDown () {}

	[Test]
	public void TestIncreaseAttackAndHealth () {
		GameModel.AddAlly(testCard);
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);

		QuasaRelCard yari = new QuasaRelCard(38, CardSet.Prophecies, 0);
		GameModel.AddAlly(yari);
		Assert.AreEqual(2, testCard.attack);
		Assert.AreEqual(5, testCard.curHealth);
		Assert.AreEqual(2, yari.attack);
		Assert.AreEqual(5, yari.curHealth);

		testCard.Damage(5);
		testCard.Update(5);

		Assert.AreEqual(1, yari.attack);
		Assert.AreEqual(4, yari.curHealth);
	}

	[Test]
	public void TestWithDeathTrap () {
		GameModel.AddAlly(testCard);

		QuasaRelCard deathTrap = new QuasaRelCard(85, 1);
		GameModel.AddItem(deathTrap);
		
		QuasaRelCard yari = new QuasaRelCard(38, CardSet.Prophecies, 0);
		GameModel.AddAlly(yari);
		yari.Update(5);

		// deathTrap, placed as a side-1 item, is expected to send yari to the graveyard, so
		// testCard keeps its base 1 attack and 4 health.
		Assert.True(GameModel.GraveyardContains(yari));
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(4, testCard.curHealth);
	}
}
