/*
 * Checks card 131 worn as armor by side 0's hero. The card is still among the items after an enemy
 * ally attacks. Against an Ice-type attack it lets 1 less damage through and sets the attacker on
 * fire. In both tests the hero is given shadowEnergy 2 after the cast.
 */
using UnityEngine;
using SharpUnit;

public class ex131_Test : TestCase {
	private QuasaRelCard testCard;
	
	public ex131_Test () : base () {
	}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(131, CardSet.Prophecies, 0);
	}
	public override void TearDown() {
	}

	[Test]
	public void TestNoDurabilityLoss () {
		QuasaRelCard hero0 = new QuasaRelCard(5, 0);
		GameModel.SetHero(hero0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(GameModel.GetArmor(hero0) == testCard);
		hero0.shadowEnergy = 2;
		QuasaRelCard card1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card1);
		// Side 1 is made current before its ally attacks, so the attack comes on that side's turn.
		GameModel.SetCurSide(1);
		GameModel.Attack(card1, hero0);
		
		Assert.True(GameModel.ItemsContains(testCard));
	}
	
	[Test]
	public void TestDamageReduceAndAblaze () {
		QuasaRelCard hero0 = new QuasaRelCard(5, 0);
		GameModel.SetHero(hero0);
		int startHealth = hero0.curHealth;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.True(GameModel.GetArmor(hero0) == testCard);
		hero0.shadowEnergy = 2;
		QuasaRelCard card1 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card1);
		card1.attackType = AttackTypeEnum.Ice;
		GameModel.Attack(card1, hero0);
		// Update(10f) advances the model so the attack resolves before the checks. For example,
		// with startHealth 30 and attack 3, the expected health is 30-3+1 = 28.
		GameModel.Update(10f);
		
		Assert.AreEqual(startHealth-card1.attack+1, hero0.curHealth);
		Assert.True(card1.isOnFire);
	}
}
