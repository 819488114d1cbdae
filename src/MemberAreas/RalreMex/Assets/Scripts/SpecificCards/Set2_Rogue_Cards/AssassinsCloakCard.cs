/*
 * Defines a three-cost Rogue artifact whose activated ability gives the owner's allies ambush
 * until the owner's next turn ends, along with its tests. OnUseAbility sets the usedAbility flag
 * and plays an effect on each ally. The game asks CheckHasAmbush per card, and the answer depends
 * on that flag. OnTurnEnd clears the flag.
 */
using UnityEngine;
using SharpUnit;

public class AssassinsCloakCard : SpecificCard
{
	/// <summary>
	/// The only state tying the ability to the ambush check; it starts false, so nothing has ambush
	/// until the ability is used.
	/// </summary>
	private bool usedAbility = false;
	
	public AssassinsCloakCard() { }
	
	public override void Init()
	{
		parent.cardName = "Assassin's Cloak";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
		// Activate: Until the end of your next turn, your allies have ambush.
	}

	public override bool CanCast() { return CanCastOnlyOneItem(); }
	
	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}
	
	public override int AbilityCost() { return 0; }
	
	public override bool CanUseAbility() { return true; }
	
	public override void OnUseAbility()
	{
		usedAbility = true;
		
		for ( int i = 0; i < GameModel.AlliesCount(); ++i )
			DoEffect("sfx/PriestBuff", GameModel.GetAlly(i), 3.0f);
	}

	public override void OnTurnEnd()
	{
		// This runs at a turn end, so the flag must survive the intervening turns for the tests'
		// two EndTurn calls to be the point where ambush ends.
		usedAbility = false;
	}
	
	/// <summary>
	/// True only while the flag is set, for an Ally owned by this card's side; heroes and enemy
	/// cards get false.
	/// </summary>
	public override bool CheckHasAmbush(QuasaRelCard check)
	{
		if ( usedAbility == false )
			return false;

		if ( check.cardType != CardTypeEnum.Ally )
			return false;

		if ( check.ownerSide != parent.ownerSide )
			return false;

		return true;
	}
};

public class se106_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 106;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
        testCard = new QuasaRelCard(CARD_NUMBER);
	}
	
	public override void TearDown()
	{ }
	
	[SharpUnit.Test] public void TestSetup()
	{ Assert.AreEqual(CARD_NUMBER, testCard.cardNumber); }
	
	[SharpUnit.Test] public void TestAbility()
	{
		QuasaRelCard ally1 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(ally1);
		QuasaRelCard ally2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally2);
		GameModel.AddItem(testCard);
		
		GameModel.Attack(ally1, ally2);
		// Without ambush the attacker takes the defender's attack as counter damage.
		Assert.AreEqual(ally1.maxHealth - ally2.attack, ally1.curHealth);

		ally1.curHealth = ally1.maxHealth;
		ally2.curHealth = ally2.maxHealth;
		
		testCard.OnUseAbility();
		GameModel.Attack(ally1, ally2);
		// With the ability active the attacking ally takes no damage back.
		Assert.AreEqual(ally1.maxHealth, ally1.curHealth);

		ally1.curHealth = ally1.maxHealth;
		ally2.curHealth = ally2.maxHealth;
		
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.Attack(ally1, ally2);
		Assert.AreEqual(ally1.maxHealth - ally2.attack, ally1.curHealth);
	}

	[SharpUnit.Test] public void TestWithHero()
	{
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		
		GameModel.AddItem(testCard);
		QuasaRelCard hero2 = new QuasaRelCard(193, 0);
		GameModel.AddItem(hero2);
		
		QuasaRelCard ally = new QuasaRelCard(21, 1);
		GameModel.AddAlly(ally);
		testCard.OnUseAbility();
		GameModel.Attack(hero1, ally);
		// A hero is not an Ally, so hero1 still takes counter damage and deals damage equal to the
		// attack of card 193.
		Assert.AreEqual(ally.maxHealth - hero2.attack, ally.curHealth);
		Assert.AreEqual(hero1.maxHealth - ally.attack, hero1.curHealth);
	}
};
