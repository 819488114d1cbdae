/*
 * Tests that casting the card built from number 35 makes the armor card numbered 162 cost one
 * resource less. Six resource cards plus UpdateAvailableMana give 6 mana before the armor is cast.
 */
using UnityEngine;
using SharpUnit;

public class SmithShop_Test : TestCase {

	private QuasaRelCard testCard;

	public SmithShop_Test () {}

	public override void SetUp () {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(35, CardSet.Prophecies, 0);
	}

	public override void TearDown () {}

	[Test]
	public void TestArmorCost1LessResource () {
		QuasaRelCard testHero = new QuasaRelCard(1, 0);
		GameModel.SetHero(testHero);
		QuasaRelCard testHero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(testHero2);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		QuasaRelCard armor = new QuasaRelCard(162, 0);
		GameModel.AddHand(armor);

		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.UpdateAvailableMana();

		Assert.AreEqual(6, GameModel.availableMana);
		GameModel.Cast(armor);
		// Expected mana is 6 minus castCost plus the one-point discount; with a castCost of 3 that
		// leaves 4.
		Assert.AreEqual(6 - armor.castCost + 1, GameModel.availableMana);
	}
}
