/*
 * Defines What Big Teeth, a weapon item with 1 attack, the claw attack type and durability 999.
 * Its AI score comes from the shared hero-item scoring. The test expects the card-17 hero to be
 * unable to attack without it, able to after casting it, and unable again after RemoveItem.
 */
using UnityEngine;
using SharpUnit;
public class WhatBigTeethCard: SpecificCard
{
	public WhatBigTeethCard ()
	{
	}

	public override void Init ()
	{
		parent.cardName = "What Big Teeth";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 999;
		parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override float AI_ActionScore()
	{
		return AI_ActionScoreHeroItem();
	}
}
public class WhatBigTeethCard_Test : TestCase
{
	static int CARD_NUMBER = 115;
	QuasaRelCard testCard;
	
	public WhatBigTeethCard_Test ()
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
	
	[Test]
	public void TestSetup ()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}
	
	[Test]
	public void TestUse()
	{
		bool x = true;

		QuasaRelCard hero0 = new QuasaRelCard(17, 0);
		GameModel.SetHero(hero0);
		QuasaRelCard hero1 = new QuasaRelCard(17, 1);
		GameModel.SetHero(hero1);

		Assert.True(!hero0.CanAttack());

		GameModel.AddHand(testCard);
		GameModel.Cast (testCard);
		
		// x is always true, so this asserts that CanAttack returns true.
		Assert.True(hero0.CanAttack () == x);

		GameModel.RemoveItem(testCard);
		
		Assert.True(!hero0.CanAttack ());
	}
}
