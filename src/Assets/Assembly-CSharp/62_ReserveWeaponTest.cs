/*
 * Tests card 62, with a hero (card 1) set in SetUp so GetHero and GetWeapon have something to work
 * on. The tests add items and graveyard cards, cast the test card, and then check item attack, the
 * graveyard, and which card becomes the hero's weapon after the ability.
 */
using SharpUnit;
using System;

public class se062_Test : TestCase
{
	private QuasaRelCard testCard;
	private static int CARD_NUMBER = 62;

	public override void SetUp()
	{
		GameModel.model = new GameModel ();
		this.testCard = new QuasaRelCard (CARD_NUMBER, 0);
		var card0 = new QuasaRelCard (1, 0);
		GameModel.SetHero (card0);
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
	public void TestCastable()
	{
		QuasaRelCard card182 = new QuasaRelCard (182, 0);
		GameModel.AddItem (card182);
		Assert.AreEqual (2, card182.attack);
		Assert.True (testCard.CanCast ());
	}

	[Test]
	public void TestDamaged()
	{
		QuasaRelCard card184 = new QuasaRelCard (184, 0);
		GameModel.AddItem (card184);
		Assert.AreEqual (1, card184.attack);
		testCard.SetTarget (card184);
		testCard.OnCast ();

		// Card 184 goes from attack 1 to 2 once the cast resolves.
		card184.Update (3);
		Assert.AreEqual (2, card184.attack);

		QuasaRelCard card46 = new QuasaRelCard (46, 1);
		GameModel.AddAlly (card46);
		GameModel.Attack (GameModel.GetHero (), card46);
		card46.Update (3);
		Assert.AreEqual (3, card46.curHealth);
	}

	[Test]
	public void TestDestroyed()
	{
		QuasaRelCard card185 = new QuasaRelCard (185, 0);
		GameModel.AddGraveyard (card185);
		QuasaRelCard card46 = new QuasaRelCard (46, 1);
		GameModel.AddAlly (card46);
		QuasaRelCard card184 = new QuasaRelCard (184, 0);
		GameModel.AddItem (card184);
		// The test card is cast without being added first. The ItemsCount of 2 below is expected
		// to include it beside card 184.
		testCard.OnCast ();
		GameModel.Attack (GameModel.GetHero (), card46);
		Assert.AreEqual (3, card46.curHealth);

		Assert.AreEqual (2, GameModel.ItemsCount ());
		Assert.AreEqual (1, GameModel.GraveyardCount ());

		testCard.SetTarget (card185);
		// Targeting card 185 in the graveyard: the graveyard is expected to hold 2 cards with card
		// 184 among them. Card 185 is expected to become the hero's weapon.
		testCard.OnUseAbility ();
		testCard.Update (2);
		Assert.AreEqual (2, GameModel.GraveyardCount ());
		Assert.True (GameModel.GraveyardContains (card184));
		QuasaRelCard hero = GameModel.GetWeapon (GameModel.GetHero ());
		Assert.True (hero == card185);
	}

	[Test]
	public void TestSledgehammer()
	{
		QuasaRelCard card185 = new QuasaRelCard (185, 0);
		GameModel.AddGraveyard (card185);
		QuasaRelCard card46 = new QuasaRelCard (46, 1);
		GameModel.AddAlly (card46);
		QuasaRelCard card199 = new QuasaRelCard (199, CardSet.Fates, 0);
		GameModel.AddItem (card199);
		// Durability 1 lets a single hero attack send card 199 to the graveyard.
		card199.durability = 1;
		QuasaRelCard card181 = new QuasaRelCard (181, CardSet.Fates, 0);
		GameModel.AddGraveyard (card181);
		testCard.OnCast ();
		// Before any weapon is destroyed, graveyard cards are expected not to be ability targets.
		// After card 199 breaks, card 199 and all earlier graveyard cards are expected to be
		// targets.
		Assert.False (testCard.GetAbilityTargets ().Contains (card185));
		Assert.False (testCard.GetAbilityTargets ().Contains (card181));
		GameModel.Attack (GameModel.GetHero (), card46);
		Assert.True (GameModel.GraveyardContains(card199));
		Assert.True (testCard.GetAbilityTargets ().Contains (card185));
		Assert.True (testCard.GetAbilityTargets ().Contains (card181));
		Assert.True (testCard.GetAbilityTargets ().Contains (card199));
		testCard.SetTarget (card185);
		testCard.OnUseAbility ();
		testCard.Update (2);
		Assert.AreEqual (3, GameModel.GraveyardCount ());
		QuasaRelCard hero = GameModel.GetWeapon (GameModel.GetHero ());
		Assert.True (hero == card185);
	}

}
