/*
 * Tests card 8's healing ability on the hero itself and on an ally, each time from a fresh
 * GameModel built in SetUp.
 */
using UnityEngine;
using SharpUnit;

using SharpUnit;

public class se008_Test : TestCase {
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 8;

	public se008_Test() {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();	
		testCard = new QuasaRelCard(8, 0);
		GameModel.SetHero(testCard);
	}

	public override void TearDown() {
	}

	[Test]
	public void TestSetup() {
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void HeroIsHealed(){
		testCard.shadowEnergy = 3;
		testCard.curHealth = testCard.maxHealth - 10;
		Assert.AreEqual(true, testCard.CanUseAbility());
		testCard.SetTarget(testCard);
		testCard.OnUseAbility();
		// The assertion expects an absolute 19, so it depends on card 8's maxHealth as well as on
		// the heal amount.
		testCard.Update(3);
		Assert.AreEqual(19, testCard.curHealth);
	}
	
	[Test]
	public void AllyIsHealed(){
		QuasaRelCard ally = new QuasaRelCard(26, 0);
		GameModel.AddAlly(ally);
		testCard.shadowEnergy = 4;
		ally.curHealth = ally.maxHealth - 1;
		Assert.AreEqual(true, testCard.CanUseAbility());
		testCard.SetTarget(ally);
		
		testCard.OnUseAbility();
		// No Update call comes first here; the ally's health, set 1 below card 26's maximum, is
		// checked right after OnUseAbility.
		Assert.AreEqual(3, ally.curHealth);
	}
}
