using UnityEngine;
using SharpUnit;

// tests on QuasaRel card 185
public class se185_Test : TestCase
{
	QuasaRelCard testCard;
	static int CARD_NUMBER = 185;

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, this.testCard.cardNumber);
	}

	[Test]
	public void TestSpeacialCase()
	{
		// JokeExecutioner case for the same destroy effect
		QuasaRelCard hero = new QuasaRelCard(1,0);
		// The hero starts 10 below max so a heal can show up in the final health.
		hero.Damage(10);
		GameModel.SetHero(hero);    
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		GameModel.AddAlly(new QuasaRelCard(21, 1));
		GameModel.GetEnemyAlly(0).Damage(3);

		GameModel.AddItem (this.testCard);

		// test final heal
		this.testCard.durability = 1;
		GameModel.Attack(hero, GameModel.GetEnemyAlly(0));
		// while destroy, it heals and performs an attack
		hero.Update(1.0f);

		// Read after Update, so the heal and attack that follow the destroy have both resolved.
		Assert.AreEqual(23, hero.curHealth);
	}

	[Test]
	public void TestWithMindControl()
	{
		// SoulSeeker case for the damage heal
		QuasaRelCard hero = new QuasaRelCard(1,0);
		GameModel.SetHero(hero); 

		hero.Damage(10);
		GameModel.AddItem (this.testCard);
		
		QuasaRelCard enemyAlly = new QuasaRelCard(21, 0);
		GameModel.AddAlly(enemyAlly);
		// The ally is given 100 health here, yet by the end it must be in the graveyard.
		enemyAlly.maxHealth = 100;
		enemyAlly.curHealth = 100;
		GameModel.EndTurn();
		
		// mind control card on turn 2 so that there is no summoning sickness
		QuasaRelCard enemyHandCard = new QuasaRelCard(126, 1); 
		enemyHandCard.SetTarget(enemyAlly);
		enemyHandCard.OnCast();
		
		enemyAlly.Update(2.0f);
		Assert.True(GameModel.GraveyardContains(enemyAlly)==true);
		// The hero ends 3 below the starting 10 damage, with no heal applied in this case.
		Assert.AreEqual(hero.maxHealth - 10 - 3, hero.curHealth);
	}

	[Test]
	public void TestDefense()
	{
		// SoulSeeker case for defending damage heal
		QuasaRelCard hero = new QuasaRelCard(1,0);
		hero.Damage(10);
		GameModel.SetHero(hero); 
		QuasaRelCard enemyHero = new QuasaRelCard(1,1);
		GameModel.SetHero(enemyHero);    
		QuasaRelCard ally = new QuasaRelCard(25,1);
		GameModel.AddAlly(ally);

		GameModel.AddItem (this.testCard);
		// EndTurn first so the side 1 ally attacks on its own turn.
		GameModel.EndTurn();

		// act
		GameModel.Attack(GameModel.GetAlly(0), hero);
		// Update lets the attack resolve before health is read. The expected value is 23 minus the
		// ally's attack.
		GameModel.Update(2.0f);
		Assert.AreEqual(23 - ally.attack, hero.curHealth);
	}
}
