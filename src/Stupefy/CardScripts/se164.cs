/*
 * SharpUnit tests for card 164 equipped on the side-0 hero. TestUse expects that while it is
 * equipped, an attack on the hero deals no damage in either direction and leaves the hero unable
 * to attack. Removing the item restores both. TestWithMournblade expects it not to change the +1
 * attack that card 181 gains when a side-0 ally dies.
 */
using UnityEngine;

public class se164_Test : SharpUnit.TestCase 
{
	private QuasaRelCard testCard;
	
	private static int CARD_NUMBER = 164;

    public se164_Test()
    {
    }

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
	}
	
	public override void TearDown()
	{
	}
	
	[SharpUnit.Test]
	public void TestSetup()
	{
		SharpUnit.Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[SharpUnit.Test]
	public void TestUse()
	{
		QuasaRelCard ally0 = new QuasaRelCard(20, 0); // 28 AP
        GameModel.SetHero(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(20, 1); // 28 AP
        GameModel.SetHero(ally1);
		QuasaRelCard enemy0 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddAlly(enemy0);
	
		SharpUnit.Assert.AreEqual(28, ally0.curHealth);
		SharpUnit.Assert.AreEqual(4, enemy0.curHealth);

        GameModel.AddDeck(new QuasaRelCard(1, 0));
		GameModel.SetCurSide(0);
        QuasaRelCard h0 = new QuasaRelCard(182, 0);
        GameModel.AddHand(h0);
		GameModel.Cast(h0);
        // Shows that the hero can attack after card 182 is cast and before this card is equipped.
        SharpUnit.Assert.AreEqual(true, ally0.CanAttack());
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		GameModel.Attack(enemy0, ally0);
		SharpUnit.Assert.AreEqual(28, ally0.curHealth);
		SharpUnit.Assert.AreEqual(4, enemy0.curHealth);
		// Both sides stay at 28 and 4, and the hero's attack is now blocked.
		SharpUnit.Assert.AreEqual(false, ally0.CanAttack());
        
		GameModel.RemoveItem(testCard);
        SharpUnit.Assert.AreEqual(true, ally0.CanAttack());
        SharpUnit.Assert.AreEqual(28, ally0.curHealth);
		
        GameModel.Attack(enemy0, ally0);
		// Unequipped, normal combat resumes. The hero loses enemy0's attack and enemy0 loses card
		// 182's attack, both from full health.
		SharpUnit.Assert.AreEqual(ally0.maxHealth - enemy0.attack, ally0.curHealth);
		SharpUnit.Assert.AreEqual(enemy0.maxHealth - h0.attack, enemy0.curHealth);
		SharpUnit.Assert.AreEqual(true, ally0.CanAttack());
	}
	
	[SharpUnit.Test]
	public void TestWithMournblade()
	{
		QuasaRelCard ally0 = new QuasaRelCard(1, 0); // 30 AP
        GameModel.SetHero(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(181, 0); // Mournblade
        GameModel.AddItem(ally1);
        int bonusAttack = ally1.attack;
		QuasaRelCard deadAlly = new QuasaRelCard(21, 0); // 3 AP / 4 HP
        GameModel.AddAlly(deadAlly);
		// The 99 damage, resolved by Update, kills the ally; that death is the event card 181
		// counts.
		deadAlly.Damage(99);
		deadAlly.Update(2.0f);
		
		// Each death of a side-0 ally raises card 181's attack by exactly 1.
		SharpUnit.Assert.AreEqual(bonusAttack + 1, ally1.attack);
		bonusAttack = ally1.attack;
		
		GameModel.AddItem(testCard);

		QuasaRelCard deadAlly2 = new QuasaRelCard(21, 0); // 3 AP / 4 HP
        GameModel.AddAlly(deadAlly2);
		deadAlly2.Damage(99);
		deadAlly2.Update(2.0f);

		// The same +1 is expected with this card also equipped.
		SharpUnit.Assert.AreEqual(bonusAttack + 1, ally1.attack);
	}
}
