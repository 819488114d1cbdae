/*
 * Tests card 13 of the Prophecies set, the Paladin of Unaxio, against its GetDamageReduction and
 * its ability. Fire or Ice damage to a card on its own side is cut by 1. The ability removes
 * negative effects from its first target, and it can only be used while some friendly target has
 * such effects.
 */
using System.Linq;
using SharpUnit;

#pragma warning disable 0222

public class PaladinOfUnaxio_Test : TestCase
{
	private QuasaRelCard testCard = null;
	
	public PaladinOfUnaxio_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(13, CardSet.Prophecies, 0);
	}
	public override void TearDown()
	{
	}
	
	[Test]
	public void TestReduceFireDamage()
	{
		GameModel.AddAlly(testCard);
		int health = testCard.curHealth;
		//Blood Acolyte
		QuasaRelCard enemy = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemy);
		// Setting the enemy's attack type to Fire selects the branch of GetDamageReduction that
		// returns 1; other damage types would return 0.
		enemy.attackType = AttackTypeEnum.Fire;

		GameModel.Attack(enemy, testCard);
		//reduced by 1
		Assert.AreEqual(health - enemy.attack + 1, testCard.curHealth);
	}
	[Test]
	public void TestReduceIceDamage()
	{
		GameModel.AddAlly(testCard);
		int health = testCard.curHealth;
		//Blood Acolyte
		QuasaRelCard enemy = new QuasaRelCard(21, 1);
		GameModel.AddAlly(enemy);
		enemy.attackType = AttackTypeEnum.Ice;
		
		GameModel.Attack(enemy, testCard);
		//reduced by 1
		Assert.AreEqual(health - enemy.attack + 1, testCard.curHealth);
	}
	[Test]
	public void TestAbility()
	{
		GameModel.AddAlly(testCard);
		QuasaRelCard hero = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero);
		hero.isPoisoned = true;
		
		testCard.SetTarget(hero);
		// OnUseAbility works on targets[0] directly, so the target is set by hand and no
		// CanUseAbility check is made first.
		testCard.OnUseAbility();

		Assert.AreEqual(false, hero.isPoisoned);

	}
	[Test]
	public void TestWithFrozenAlly()
	{
		GameModel.AddAlly(testCard);
		testCard.MakeReadied();

		//resources
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.UpdateAvailableMana();

		QuasaRelCard enemy = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemy);
		
		// GetAbilityTargets lists only cards with negative effects, so the list is empty and
		// CanUseAbility is false until the ally is frozen.
		Assert.False(testCard.CanUseAbility());
		enemy.Freeze(2);
		Assert.True(enemy.HasNegativeEffects());
		Assert.True(testCard.CanUseAbility());
		GameModel.Cast(testCard);
		testCard.SetTarget(enemy);
		testCard.OnUseAbility();
		Assert.False(enemy.HasNegativeEffects());
	}
	[Test]
	public void CheckWithSupernova()
	{
		GameModel.AddAlly(testCard);
		QuasaRelCard hero1 = new QuasaRelCard(1, 0);
		GameModel.SetHero(hero1);
		QuasaRelCard hero2 = new QuasaRelCard(1, 1);
		GameModel.SetHero(hero2);

		QuasaRelCard supernova = new QuasaRelCard(78, 0);
		GameModel.AddHand(supernova);
		GameModel.Cast(supernova);

		// The side-0 hero, on the Paladin's side, is expected to lose 4 while the side-1 hero
		// loses 5.
		Assert.AreEqual(hero1.maxHealth - 4, hero1.curHealth);
		Assert.AreEqual(hero2.maxHealth - 5, hero2.curHealth);
	}
	
}
