/*
 * Tests and stat setup for an armor item with 1 defense and 1 durability. The class overrides only
 * Init and AI_ActionScore, so anything it does in play comes from the SpecificCard base and the
 * game model. The tests equip it after casting card 186 and watch hand size and hero health around
 * attacks. A second test raises its durability to 2 and equips it beside another item.
 */
using UnityEngine;

//Night Prowler - Armor (1/1)

public class se166_Test : SharpUnit.TestCase 
{
	private QuasaRelCard testCard;
	
	private static int CARD_NUMBER = 166;

    public se166_Test()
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
		QuasaRelCard ally0 = new QuasaRelCard(3, 0);
        GameModel.SetHero(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(3, 1);
        GameModel.SetHero(ally1);
		QuasaRelCard enemy0 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddAlly(enemy0);
        GameModel.SetCurSide(1);
        QuasaRelCard enemy1 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddHand(enemy1);
        QuasaRelCard enemy2 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddHand(enemy2);
		// Side 1 is current, so its two cards are counted. Side 0's hand is still empty when
		// checked after the switch.
		SharpUnit.Assert.AreEqual(2, GameModel.HandCount());
		
        QuasaRelCard temp = new QuasaRelCard(186, 0);
        GameModel.AddHand(temp);
        GameModel.Cast(temp);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

        GameModel.SetCurSide(0);
		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());
		
        GameModel.Attack(ally0, ally1);
        // When the side-0 hero attacks with this armor equipped, side 0's hand is expected to grow
        // from 0 to 1 and the hero to end at 28.
        SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
		SharpUnit.Assert.AreEqual(28, ally0.curHealth);
	
        GameModel.SetCurSide(1);
        GameModel.Attack(enemy0, ally0);
        // The side-1 ally's 3 attack minus the armor's 1 defense costs 2, taking the hero from 28
        // to 26.
        SharpUnit.Assert.AreEqual(26, ally0.curHealth);
        GameModel.SetCurSide(0);

		GameModel.RemoveItem(testCard);
        SharpUnit.Assert.AreEqual(1, GameModel.HandCount());

        GameModel.Attack(ally0, ally1);
        // Once the armor is removed, the same attack leaves the hand count unchanged.
        SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
	}
	
	[SharpUnit.Test]
	public void TestWithDefend()
	{
		QuasaRelCard ally0 = new QuasaRelCard(3, 0);
        GameModel.SetHero(ally0);
		QuasaRelCard ally1 = new QuasaRelCard(3, 1);
        GameModel.SetHero(ally1);
        GameModel.SetCurSide(1);
		QuasaRelCard enemy0 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddHand(enemy0);
        QuasaRelCard enemy1 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
        GameModel.AddHand(enemy1);
		SharpUnit.Assert.AreEqual(2, GameModel.HandCount());
		
        QuasaRelCard temp = new QuasaRelCard(186, 1);
        GameModel.AddHand(temp);
        GameModel.Cast(temp);

        GameModel.SetCurSide(0);
        QuasaRelCard temp2 = new QuasaRelCard(186, 0);
        GameModel.AddHand(temp2);
        GameModel.Cast(temp2);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		
        // Durability is set to 2 by hand before the checks. Both items must then be equipped on
        // side 0 with the hand empty.
        testCard.durability = 2;
		SharpUnit.Assert.AreEqual(2, GameModel.ItemsCount());
		SharpUnit.Assert.True(GameModel.ItemsContains(temp2));
		SharpUnit.Assert.True(GameModel.ItemsContains(testCard));
		SharpUnit.Assert.AreEqual(0, GameModel.HandCount());
		
        GameModel.SetCurSide(1);
        GameModel.Attack(ally1, ally0);
		// Side 1's hero attacking the armored side-0 hero is expected to take 2 damage itself.
		SharpUnit.Assert.AreEqual(ally1.maxHealth - 2, ally1.curHealth);
		SharpUnit.Assert.AreEqual(1, GameModel.HandCount());
	}
}

public class NightProwler : SpecificCard
{
	public NightProwler()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Night Prowler";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Wizard | UsableBy.Undead;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 5;
		parent.durability = 1;
		parent.defense = 1;
	}

	public override float AI_ActionScore()
	{
        // The AI scores it the same way as any other hero item.
        return AI_ActionScoreHeroItem();
	}
}
