/*
 * Defines a four-cost Rogue weapon with 1 attack and 4 durability that gives ambush to the hero
 * wielding it, along with its tests. Besides setting the keyword, the card answers CheckHasAmbush
 * by comparing the checked card with its owner's hero. The tests equip it and check durability
 * loss, the damage dealt and the weapon's destruction at 0 durability.
 */
using UnityEngine;
using SharpUnit;

public class ThrowingKnifeCard : SpecificCard
{
	public ThrowingKnifeCard() { }
	
	public override void Init()
	{
		parent.cardName = "Throwing Knife";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;

		// Sets the keyword on the weapon card itself; the hero's ambush comes from CheckHasAmbush
		// below.
		parent.keywords = KeywordAbilities.Ambush;
		// While equipped, your hero has ambush.
	}
	
	public override float AI_ActionScore() { return AI_ActionScoreHeroItem(); }
	
	// Only the hero wielding this weapon gains ambush
	public override bool CheckHasAmbush(QuasaRelCard check)
	{
		// GetHero(parent) gives the hero tied to this weapon, so every other card, including
		// allies on the same side, gets false.
		if ( check != GameModel.GetHero(parent) )
			return false;
		
		return true;
	}
};

public class se103_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 103;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{ }
	
	[SharpUnit.Test] public void TestSetup()
	{ Assert.AreEqual(CARD_NUMBER, testCard.cardNumber); }
	
	[SharpUnit.Test] public void TargetAttackedByWeapon()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);

		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		QuasaRelCard defender = new QuasaRelCard(21, 1);
		GameModel.AddAlly(defender);
		Assert.AreEqual(true, defender.CanDefend());

		Assert.Null(GameModel.GetWeapon(hero1));
		GameModel.availableMana = 5;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(testCard.gameObject, GameModel.GetWeapon(hero1).gameObject);
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(4, testCard.durability);
		GameModel.Attack(hero1, defender);
		// One attack costs 1 durability (4 to 3) and leaves the defender at 3 health.
		Assert.AreEqual(3, testCard.durability);
		Assert.AreEqual(3, defender.curHealth);
		Assert.True(GameModel.CheckHasAmbush(testCard)); // should always be true because it is a weapon equipped by a hero

		testCard.durability = 1;
		GameModel.Attack(hero1, defender);
		// With durability at 1, the next attack uses it up and the weapon goes to the graveyard.
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
	
	[SharpUnit.Test] public void AttackingDarkFlayer()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);
		
		QuasaRelCard defender = new QuasaRelCard(52, 1); // dark-flayer
		GameModel.AddAlly(defender);
		Assert.AreEqual(true, defender.CanDefend());
		
		Assert.Null(GameModel.GetWeapon(hero1));
		GameModel.availableMana = 5;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(testCard.gameObject, GameModel.GetWeapon(hero1).gameObject);
		Assert.AreEqual(1, testCard.attack);
		Assert.AreEqual(4, testCard.durability);
		GameModel.Attack(hero1, defender);
		Assert.AreEqual(3, testCard.durability);
		defender.Update(5.0f);
		// The test expects hero1 at 30 health after card 52 resolves, with that defender in the
		// graveyard.
		Assert.AreEqual(30, hero1.curHealth);
		Assert.True(GameModel.GraveyardContains(defender));
	}
};
