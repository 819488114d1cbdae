/*
 * Tests for the card built from number 36 of CardSet.Prophecies on side 0, driven through static
 * GameModel calls. SetUp replaces GameModel.model before each test so counts and sides do not
 * carry over from the previous test. Both tests cast the card on side 0, end the turn and let a
 * side-1 hero attack it. Outcomes are checked only after Update(5) has run on both combatants.
 */
using UnityEngine;
using SharpUnit;

public class BraxnorianTemptress_Test : TestCase {

	private QuasaRelCard testCard;

	public BraxnorianTemptress_Test () {}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(36, CardSet.Prophecies, 0);
	}

	public override void TearDown () {}

	[Test]
	public void TestDefenderWhenHero () {
		GameModel.SetCurSide(0);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		// Pinning health to 20 gives the closing curHealth-equals-maxHealth check a known full
		// value.
		testCard.curHealth = 20;
		testCard.maxHealth = 20;

		Assert.AreEqual(1, GameModel.AlliesCount());
		GameModel.EndTurn();

		QuasaRelCard attackingHero = new QuasaRelCard(1, 1);
		GameModel.SetHero(attackingHero);

		QuasaRelCard phalanxUser = new QuasaRelCard(192, 1);
		GameModel.AddHand(phalanxUser);
		GameModel.Cast(phalanxUser);

		GameModel.Attack(attackingHero, testCard);
		attackingHero.Update(5);
		testCard.Update(5);

		Assert.AreEqual(attackingHero.maxHealth - testCard.attack, attackingHero.curHealth);
		// phalanxUser is expected to be the only card in hand after the attack, even though it was
		// cast above.
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.True(GameModel.HandContains(phalanxUser));
		Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
		Assert.True(GameModel.AlliesContains(testCard));
	}

	[Test]
	public void TestWithAmbush () {
		GameModel.SetCurSide(0);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		testCard.curHealth = 20;
		testCard.maxHealth = 20;
		testCard.baseHealth = 20;

		Assert.AreEqual(1, GameModel.AlliesCount());
		GameModel.EndTurn();

		QuasaRelCard attackingHero = new QuasaRelCard(17, 1);
		GameModel.SetHero(attackingHero);

		QuasaRelCard ambusher = new QuasaRelCard(115, 1);
		GameModel.AddHand(ambusher);
		GameModel.Cast(ambusher);

		GameModel.SetCurSide(1);
		attackingHero.SetShadowEnergy(10);
		Assert.AreEqual(10, attackingHero.shadowEnergy);
		GameModel.Cast(attackingHero);
		// Casting the hero is expected to spend 3 of the 10 shadow energy set just before.
		Assert.AreEqual(7, attackingHero.shadowEnergy);
		Assert.AreEqual(3, ambusher.attack);

		GameModel.Attack(attackingHero, testCard);
		attackingHero.Update(5);
		testCard.Update(5);

		Assert.AreEqual(attackingHero.maxHealth, attackingHero.curHealth);
		Assert.True(GameModel.ItemsContains(ambusher));
		// The hero takes no damage and testCard loses 3, the ambusher attack checked above, while
		// the ambusher is expected among the items.
		Assert.AreEqual(testCard.maxHealth - 3, testCard.curHealth);
	}
}
