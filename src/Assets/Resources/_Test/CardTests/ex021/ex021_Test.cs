/*
 * Tests the id-21 card against several heroes' shadow-energy abilities: its immunity, its damage
 * reduction, its loss of passives under another side's effect, and stealth given to a neighbour.
 * Each test uses a new GameModel, gives a hero shadow energy and casts the hero to trigger the
 * ability.
 */
using UnityEngine;

public class ex021_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex021_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(21, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}

	///////////////////
	// PASSIVE TESTS //
	///////////////////

	[SharpUnit.Test]
	public void TestImmuneShadowAbilities() {
		GameModel.AddAlly(testCard);
		int prevHealth = testCard.curHealth;
		QuasaRelCard card2 = new QuasaRelCard(21, 0);
		QuasaRelCard card3 = new QuasaRelCard(31, 0);// deal 2 damage
		GameModel.AddAlly(card2);
		GameModel.AddAlly(card3);

		QuasaRelCard heroCard = new QuasaRelCard(5, 1);
		GameModel.SetHero(heroCard);
		heroCard.shadowEnergy = 5;
		GameModel.Cast(heroCard);
		SharpUnit.Assert.AreEqual(0, card2.curHealth);
		SharpUnit.Assert.AreEqual(2, card3.curHealth);
		// Only this card is untouched, while the two other side-0 allies take the hero's effect.
		SharpUnit.Assert.AreEqual(prevHealth, testCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithLogan() {
		GameModel.AddAlly(testCard);
		// Attach Logan to red player hero
		QuasaRelCard heroCard = new QuasaRelCard(12, 1);
		GameModel.SetHero(heroCard);
		heroCard.shadowEnergy = 10;

		QuasaRelCard redItem = new QuasaRelCard(184, 1);// +3/0
		GameModel.AddItem(redItem);

		GameModel.Cast(heroCard);
		GameModel.Attack(heroCard, testCard);
		testCard.Update(10);
		// Update on both cards lets the attack resolve before health is read.
		heroCard.Update(10);
		SharpUnit.Assert.AreEqual(testCard.maxHealth - redItem.attack, testCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestWithLayarianDiplomat() {
		GameModel.AddAlly(testCard);
		GameModel.SetCurSide(1);

		QuasaRelCard heroCard = new QuasaRelCard(1, 1);
		GameModel.SetHero(heroCard);
		heroCard.shadowEnergy = 5;
		GameModel.Cast(heroCard);
		GameModel.SetTarget(testCard, false);
		testCard.Update(5);

		// The first hero ability leaves it among the allies.
		SharpUnit.Assert.True(GameModel.AlliesContains(testCard));

		QuasaRelCard leech = new QuasaRelCard(6, CardSet.Prophecies, 1);// Take control
		leech.SetTarget(testCard);
		leech.OnCast();

		SharpUnit.Assert.True(GameModel.AlliesContains(leech));

		// After leech's effect, CheckCanUsePassiveAbilities is false for it, so the same hero
		// ability can now target it and send it to the graveyard.
		SharpUnit.Assert.False(GameModel.CheckCanUsePassiveAbilities(testCard));

		// Leech Mind
		GameModel.Cast(heroCard);
		SharpUnit.Assert.True(heroCard.GetAbilityTargets().Contains(testCard));
		GameModel.SetTarget(testCard, false);
		testCard.Update(5);

		SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
	}

	[SharpUnit.Test]
	public void TestWithMoonstalker() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(21, 0);
		GameModel.AddAlly(card2);
		QuasaRelCard StedKK = new QuasaRelCard(18, 0);
		GameModel.SetHero(StedKK);
		StedKK.shadowEnergy = 10;

		GameModel.Cast(StedKK);// Use Moonstalker on card2

		SharpUnit.Assert.True(GameModel.CheckHasStealth(card2));

		// Stealth is granted to card2 but not to this card.
		SharpUnit.Assert.False(GameModel.CheckHasStealth(testCard));
	}




}
