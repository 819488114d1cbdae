/*
 * Checks that a ready ally of side 0 can attack again once card 132 is cast. In each test a ritual
 * first makes CanAttack false, and card 132 then makes it true. The two tests use different
 * rituals (card 151 and Prophecies card 108) and different allies.
 */
using UnityEngine;
using SharpUnit;

public class ex132_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex132_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(132, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestCanAttackWithRainDelay () {
		QuasaRelCard hero0 = new QuasaRelCard(9, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard card0 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card0);
		// MakeReadied lets the ally attack, so the false result after the ritual comes from the
		// ritual alone.
		card0.MakeReadied();
		QuasaRelCard ritual = new QuasaRelCard(151, 0);
		GameModel.AddHand(ritual);
		GameModel.Cast(ritual);
		Assert.False(card0.CanAttack());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(card0.CanAttack());
	}
	
	[Test]
	public void TestWithHubris () {
		QuasaRelCard hero0 = new QuasaRelCard(9, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard card0 = new QuasaRelCard(40, 0);
		GameModel.AddAlly(card0);
		card0.MakeReadied();
		QuasaRelCard ritual = new QuasaRelCard(108, CardSet.Prophecies, 0);
		GameModel.AddHand(ritual);
		GameModel.Cast(ritual);
		Assert.False(card0.CanAttack());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(card0.CanAttack());
	}
}
