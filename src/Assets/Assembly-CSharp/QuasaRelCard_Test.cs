/*
 * Tests card 57, named se057_Test. SetUp puts the test card against an enemy ally 21 with a hero
 * on each side. The tests trigger combat, a damaging spell and a resurrection, then check health
 * and the isOnFire flag.
 */
using SharpUnit;
using UnityEngine;

public class se057_Test : TestCase
{
	private QuasaRelCard testCard, enemyCard, hero, enemyHero;
	private static int CARD_NUMBER = 57;

	public override void SetUp()
	{
		GameModel.model = new GameModel ();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
		GameModel.AddAlly (testCard);

		this.enemyCard = new QuasaRelCard (21, 1);
		GameModel.AddAlly (enemyCard);

		this.enemyHero = new QuasaRelCard (1, 1);
		GameModel.SetHero (enemyHero);

		this.hero = new QuasaRelCard (1, 0);
		GameModel.SetHero (hero);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestCombatDamage()
	{
		testCard.baseAttack = 0;
		testCard.attack = 0;
		// EndTurn hands the turn over before the enemy attacks. With the test card's attack at 0,
		// the enemy still loses 1 and is set on fire, so the retaliation is 1 on top of attack.
		GameModel.EndTurn ();
		GameModel.Attack (enemyCard, testCard);
		Assert.AreEqual (enemyCard.maxHealth - 1, enemyCard.curHealth);
		Assert.True (enemyCard.isOnFire);

		enemyCard.curHealth = enemyCard.maxHealth;
		testCard.baseAttack = 1;
		testCard.attack = 1;
		// At attack 1 the enemy loses 2 (1 + 1). curHealth 10 keeps the test card alive through
		// the exchange.
		testCard.curHealth = 10;
		GameModel.Attack (enemyCard, testCard);
		Assert.AreEqual (enemyCard.maxHealth - 2, enemyCard.curHealth);
		Assert.True (enemyCard.isOnFire);

	}


	[Test]
	public void TestAbilityDamage()
	{
		// A deck card is given to side 1 before its turn starts. The state is then forced to
		// action so card 71 can be cast.
		GameModel.AddDeck (new QuasaRelCard (21, 1));

		GameModel.EndTurn ();
		GameModel.GameStateActivate (GameState.GameStateType.action);
		QuasaRelCard molten = new QuasaRelCard(71, 1);
		GameModel.AddHand (molten);
		molten.SetTarget (testCard);
		molten.OnCast ();
		// The spell is expected to cost the test card 4 health and the enemy hero 1, without
		// setting that hero on fire.
		Assert.AreEqual (testCard.maxHealth - 4, testCard.curHealth);
		Assert.AreEqual (enemyHero.maxHealth - 1, enemyHero.curHealth);
		Assert.False (enemyHero.isOnFire);

	}


	[Test]
	public void MoltenVsMolten()
	{
		QuasaRelCard card57 = new QuasaRelCard (57, 1);
		GameModel.AddAlly (card57);
		GameModel.Attack (testCard, card57);
		testCard.Update (2);
		card57.Update (2);
		Assert.True (GameModel.GraveyardContains (card57));
		Assert.AreEqual (3, testCard.curHealth);

	}

	[Test]
	public void MoltenVsMoltenResurrected()
	{
		QuasaRelCard card16 = new QuasaRelCard (16, 0);
		GameModel.SetHero (card16);

		QuasaRelCard card57 = new QuasaRelCard (57, 1);
		GameModel.AddAlly (card57);
		GameModel.Attack (testCard, card57);
		testCard.Update (2);
		card57.Update (2);
		Assert.True (GameModel.GraveyardContains (card57));
		Assert.AreEqual (3, testCard.curHealth);

		GameModel.EndTurn ();
		card16.shadowEnergy = 10;
		card16.SetTarget (card57);
		// With shadowEnergy 10, hero 16's ability brings card 57 back at full health. The test
		// card stays at 3 until the turn passes, then drops to 2 on Update.
		card16.OnUseAbility ();
		Assert.AreEqual (3, testCard.curHealth);
		Assert.AreEqual (card57.maxHealth, card57.curHealth);

		GameModel.EndTurn ();
		testCard.Update (2);
		card57.Update (2);
		Assert.AreEqual (2, testCard.curHealth);
		Assert.AreEqual (card57.maxHealth, card57.curHealth);

	}
}
