/*
 * Holds a SharpUnit test case and the card behaviour for an armor item that reacts when an ally
 * attacks its owner's hero. SetUp rebuilds the global GameModel before each test, equips the armor
 * on side 0 and places a side-1 ally. Each test then attacks and advances time with Update before
 * checking health, ally counts and the graveyard. In BlackGarb, OnAttackDamage keeps only ally
 * attackers that hit the owner's own hero. It damages the attacker, and only if that kills it does
 * it report the kill and abort the combat.
 */
using UnityEngine;

//Black Garb - Whenever an attacking ally deals damage to your hero, that ally is destroyed
public class se171_Test : SharpUnit.TestCase 
{
	private QuasaRelCard testCard;
	private QuasaRelCard heroCard;
	private QuasaRelCard enemyCard0;
	
	private static int CARD_NUMBER = 171;

    public se171_Test()
    {
    }

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		testCard = new QuasaRelCard(CARD_NUMBER, 0);
		heroCard = new QuasaRelCard(2, 0);
		enemyCard0 = new QuasaRelCard(21, 1); // 3 AP / 4 HP
		GameModel.SetHero(heroCard);
        GameModel.AddItem(testCard);
        GameModel.AddAlly(enemyCard0);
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
	public void TestDestroyAlly()
	{
        GameModel.Attack(enemyCard0, heroCard);
		enemyCard0.Update(2.0f);
		// The ally's 3 attack against the armor's 1 defense should cost the hero 2 health. The
		// ally must then be gone from side 1 and be in the graveyard.
		SharpUnit.Assert.AreEqual(heroCard.maxHealth - (enemyCard0.attack - testCard.defense), heroCard.curHealth);
        SharpUnit.Assert.AreEqual(0, GameModel.AlliesCount(1));
        SharpUnit.Assert.True(GameModel.GraveyardContains(enemyCard0));
	}
	
	[SharpUnit.Test]
	public void TestNoDamage()
	{
		// An attack of 1 minus a defense of 1 leaves no damage to the hero, so the ally is
		// expected to stay in play.
		enemyCard0.attack = 1;
        GameModel.Attack(enemyCard0, heroCard);
		enemyCard0.Update(2.0f);
		SharpUnit.Assert.AreEqual(heroCard.maxHealth - (enemyCard0.attack - testCard.defense), heroCard.curHealth);
        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount(1));
	}
	
	[SharpUnit.Test]
	public void TestRetaliateIfNotKilledAlly()
	{
		QuasaRelCard allyCard0 = new QuasaRelCard(97, 1);
        GameModel.Cast(allyCard0);
		allyCard0.SetTarget(enemyCard0);
		allyCard0.OnCast();

		QuasaRelCard itemCard0 = new QuasaRelCard(191, 0);
        GameModel.AddItem(itemCard0);

		GameModel.Attack(enemyCard0, heroCard);
		enemyCard0.Update(2.0f);
		SharpUnit.Assert.AreEqual(4, enemyCard0.curHealth);
        SharpUnit.Assert.AreEqual(1, GameModel.AlliesCount(1));
		SharpUnit.Assert.AreEqual(4, itemCard0.durability);
	}
}

public class BlackGarb : SpecificCard
{
	public BlackGarb()
	{
	}
	
	public override void Init()
	{
		parent.cardName = "Black Garb";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
        parent.castCost = 3;
		parent.defense = 1;
		parent.durability = 2;
	}
	
	public override void OnAttackDamage(QuasaRelCard attacker, QuasaRelCard target)
	{
		// A hero or other non-ally attacker passes through untouched.
		if (attacker.cardType != CardTypeEnum.Ally)
			return;
		if (target != GameModel.GetHero(parent))
			return;
		
		// Kill the attacking ally
		attacker.Damage(99, 0f, GameModel.GetHero(parent));
		// If the attacker survives the 99 damage, no kill is reported and combat goes on. The
		// retaliation test expects the ally to keep 4 health and stay on side 1.
		if (!GameModel.StillInPlayAndAlive(attacker))
		{
			GameModel.OnKillsInCombat(target, attacker);
			GameModel.gameData.abortCombat = true;
		}
	}
}
