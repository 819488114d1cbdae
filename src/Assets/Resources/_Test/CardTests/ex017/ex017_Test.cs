/*
 * Tests the id-17 card's return damage against an enemy hero and its mana renewal followed by
 * death at turn end. It also tests plain combat between two copies and the zero-damage case. Each
 * test starts from a new GameModel.
 */
using UnityEngine;

public class ex017_Test : SharpUnit.TestCase {

	private QuasaRelCard testCard;

	public ex017_Test() {
	}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new QuasaRelCard(17, CardSet.Prophecies, 0);
	}

	public override void TearDown() {
	}

	///////////////////
	// PASSIVE TESTS //
	///////////////////

	[SharpUnit.Test]
	public void TestDamageReturn() {
		GameModel.AddAlly(testCard);
		QuasaRelCard heroCard = new QuasaRelCard(5, 1);
		GameModel.SetHero(heroCard);
		int prevHealth = heroCard.curHealth;

		heroCard.OnUseAbility();
		GameModel.Update(7);
		SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
		// The hero loses exactly 1 health from the reply, and Update(7) lets the card's own
		// destruction reach the graveyard.
		SharpUnit.Assert.AreEqual(prevHealth - 1, heroCard.curHealth);
	}

	[SharpUnit.Test]
	public void TestRenewResources() {
		GameModel.AddAlly(testCard);
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.AddResource(new QuasaRelCard(21, 0));
		GameModel.GameStateActivate(GameState.GameStateType.action);
		// Three resources give 3 available mana once the action state is activated.
		SharpUnit.Assert.AreEqual(3, GameModel.availableMana);
		
		QuasaRelCard card = new QuasaRelCard(21, 0);
		card.castCost = 3;
		GameModel.AddHand(card);
		GameModel.Cast(card);
		// A cast that costs 3 spends all 3 mana, so the renewal is measured from 0.
		SharpUnit.Assert.AreEqual(0, GameModel.availableMana);
		
		testCard.OnUseAbility();
		testCard.Update(2);
		GameModel.GameStateActivate(GameState.GameStateType.action);
		SharpUnit.Assert.False(GameModel.GraveyardContains(testCard));
		// The renewal gives 0 + 2 = 2 mana, and the card survives because OnTurnEnd has not run
		// yet.
		SharpUnit.Assert.AreEqual(2, GameModel.availableMana);
		
		GameModel.EndTurn();
		testCard.Update(2);
		// EndTurn triggers OnTurnEnd, and because usedAbility is set, the card takes 99 damage
		// against its 3 max health.
		SharpUnit.Assert.True(GameModel.GraveyardContains(testCard));
	}

	//////////////////
	// HELPER TESTS //
	//////////////////

	[SharpUnit.Test]
	public void TestTwoAllies() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(17, CardSet.Prophecies, 1);
		GameModel.AddAlly(card2);
		GameModel.Attack(testCard, card2);
		// Combat damage gets no reply, so each copy loses only the other's attack.
		SharpUnit.Assert.AreEqual(testCard.maxHealth - card2.attack, testCard.curHealth);
		SharpUnit.Assert.AreEqual(card2.maxHealth - testCard.attack, card2.curHealth);
	}

	[SharpUnit.Test]
	public void TestNoDamage() {
		GameModel.AddAlly(testCard);
		QuasaRelCard card2 = new QuasaRelCard(21, 1);
		GameModel.AddAlly(card2);
		card2.attack = 0;
		testCard.Damage(0, 0, card2, false, false);
		// OnDamage returns early when di.damage is 0, so card2 stays at full health, while the
		// 1-damage call costs it exactly 1.
		SharpUnit.Assert.AreEqual(card2.maxHealth, card2.curHealth);

		testCard.Damage(1, 0, card2, false, false);
		SharpUnit.Assert.AreEqual(card2.maxHealth - 1, card2.curHealth);
	}


}
