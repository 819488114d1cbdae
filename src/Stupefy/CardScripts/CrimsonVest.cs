/*
 * Tests and behaviour for an armor item that heals its owner's hero by 2 whenever an opposing ally
 * is destroyed. OnDestroyed receives each destroyed card and drops cards of the owner's side and
 * non-ally cards before healing. The test checks that the heal fires while the armor is equipped
 * and stops once the item is removed.
 */
using UnityEngine;

//Crimson Vest - Armor (2/4) Heal 2 HP when an opponent's Ally is destroyed.

public class se168_Test : SharpUnit.TestCase 
{
	private QuasaRelCard testCard;
	
	private static int CARD_NUMBER = 168;

    public se168_Test()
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
		QuasaRelCard ally0 = new QuasaRelCard(1, 0); // 30 AP
        GameModel.SetHero(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(1, 1); // 30 AP
        GameModel.SetHero(ally1);
		SharpUnit.Assert.AreEqual(30, ally0.curHealth);
		ally0.Damage(10);
		SharpUnit.Assert.AreEqual(20, ally0.curHealth);

        QuasaRelCard enemy0 = new QuasaRelCard(21, 0); // 3 AP / 4 HP
        GameModel.AddAlly(enemy0);
        QuasaRelCard enemy1 = new QuasaRelCard(26, 1);
        GameModel.AddAlly(enemy1);
        QuasaRelCard enemy2 = new QuasaRelCard(26, 1);
        GameModel.AddAlly(enemy2);
		
		GameModel.SetCurSide(0);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

        GameModel.Attack(enemy1, ally0);
		ally0.Update(5.0f);
		// While the armor is equipped this attack leaves health at 20. The same kind of attack
		// after removal drops it from 22 to 20.
		SharpUnit.Assert.AreEqual(20, ally0.curHealth);
        GameModel.Attack(enemy0, enemy1);
        enemy1.Update(5.0f);
		// The side-1 ally destroyed by the side-0 ally raises the hero from 20 to 22.
		SharpUnit.Assert.AreEqual(22, ally0.curHealth);
		GameModel.RemoveItem(testCard);

		GameModel.Attack(enemy2, ally0);
		ally0.Update(5.0f);
		SharpUnit.Assert.AreEqual(20, ally0.curHealth);		
        GameModel.Attack(enemy0, enemy2);
        enemy2.Update(5.0f);
		// With the item removed, this kill brings no heal.
		SharpUnit.Assert.AreEqual(20, ally0.curHealth);				
	}
}

public class CrimsonVest : SpecificCard
{
	public CrimsonVest()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Crimson Vest";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Wizard | UsableBy.Undead;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 6;
		parent.defense = 2;
		parent.durability = 4;
	}

	public override float AI_ActionScore()
	{
        return AI_ActionScoreHeroItem();
	}
	
	public override void OnDestroyed(QuasaRelCard card)
	{
		// Own-side cards are rejected first, so losing one of your own allies never heals.
		if (card.ownerSide == parent.ownerSide)
			return;
		
		if (card.cardType != CardTypeEnum.Ally)
			return;
		
        // The hero is passed both as the card healed and as the source of the heal.
        GameModel.GetHero(parent).Heal(2, GameModel.GetHero(parent));
	}
}
